/*
 * Backs the action buttons shown around a test result. It exposes commands, plus visibility flags
 * that are computed on each read from the schedule executor, the certificate upload status, the
 * benchmark upload and the settings. Change events from the executor and the upload status are
 * moved onto the UI thread and raised again, mostly with an empty property name, so bindings
 * re-read every flag. The commands hand the work on: cancelling resets the schedule, retrying
 * notifies completion again, and saving asks for a file path and passes it to the report uploader.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Win32;
using GarteVio.Data.Settings;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Schedule;

public sealed class TestResultActionsViewModel : NotifyPropertyChangedBase, TestButtonsViewModel
{
    private readonly IScheduleExecutor _executor;
    private readonly IReportUploader _reportUploader;
    private readonly ExecutionLogger _logger;
    private readonly SettingsProvider _settingsService;
    private readonly IStateStore _stateStore;
    private readonly IUploadStatus _uploadStatus;
    private readonly IBenchmarkUploadViewModel _benchmarkUpload;
    private readonly ICommand _cancelTest;
    private readonly ICommand _dontSaveReport;
    private readonly ICommand _saveReport;
    private readonly ICommand _openStabilityReport;
    private readonly ICommand _retryUpload;

    public TestResultActionsViewModel(IScheduleExecutor executorService, IReportUploader reportUploader,
        ExecutionLogger logger, IStateStore stateStore, SettingsProvider settingsService,
        IUploadStatus uploadStatus, IBenchmarkUploadViewModel benchmarkUpload)
    {
        _executor = executorService;
        _reportUploader = reportUploader;
        _logger = logger;
        _stateStore = stateStore;
        _settingsService = settingsService;
        _uploadStatus = uploadStatus;
        _benchmarkUpload = benchmarkUpload;
        // These handlers may be called off the UI thread, which is why both go through
        // UiDispatcher before they raise anything.
        _uploadStatus.PropertyChanged += OnInfoChanged;
        _executor.PropertyChanged += OnExecutorChange;
        _cancelTest = new RelayCommand(x => CancelLoadTest());
        _dontSaveReport = new RelayCommand(_ =>
        {
            _uploadStatus.Cancel();
            // After the upload is cancelled, a single named change is raised so the view updates
            // without waiting for a status event.
            RaisePropertyChanged2(StringResolver.ResolveString(-406622490));
        });
        // SaveReport does its work synchronously and returns a completed task, so the await adds
        // no real asynchrony.
        _saveReport = new RelayCommand(async _ => await SaveReport());
        _openStabilityReport = new RelayCommand(_ => OpenLastUploadUrl());
        _retryUpload = new RelayCommand(_ => RetryUpload());
    }

    public ICommand CancelTestCommand => _cancelTest;

    public ICommand DontSaveReportCommand => _dontSaveReport;

    public ICommand SaveReportCommand => _saveReport;

    public ICommand OpenStabilityCertificateCommand => _openStabilityReport;

    public ICommand RetryUploadCommand => _retryUpload;

    /// <summary>
    /// All returns true for an empty period list, so an empty schedule counts as a benchmark.
    /// </summary>
    public bool IsBenchmark => _executor.Schedule?.Periods.All((a) => TestTypeExtensions.IsBenchmark(a.TestType)) == true;

    public bool IsScheduleExecuting => _executor.IsScheduleExecuting;

    /// <summary>
    /// With no schedule the nullable comparison is false, and ScheduleType below reports Custom in
    /// that case.
    /// </summary>
    public bool IsStabilityCertificate => _executor.Schedule?.ScheduleType == LandaraScheduleType.StabilityCertificate;

    public LandaraScheduleType ScheduleType => _executor.Schedule?.ScheduleType ?? LandaraScheduleType.Custom;

    /// <summary>
    /// This is a constant true, so the upload-benchmark control is always shown.
    /// </summary>
    public bool IsUploadbenchmarkVisible => true;

    /// <summary>
    /// Each upload's error counts only for its own schedule kind: a certificate schedule checks the
    /// certificate upload status, and a benchmark schedule checks the benchmark upload.
    /// </summary>
    public bool IsRetryUploadVisible => (this.IsStabilityCertificate && ScheduleUploadStatusExtensions.IsError(_uploadStatus.Status)) || (this.IsBenchmark && ScheduleUploadStatusExtensions.IsError(_benchmarkUpload.Status));

    /// <summary>
    /// Needs a certificate schedule and an upload that ended in SuccessWithLicense.
    /// </summary>
    public bool IsOpenStabilityCertificateVisible => this.IsStabilityCertificate && _uploadStatus.Status == ScheduleUploadStatus.SuccessWithLicense;

    /// <summary>
    /// The report option needs monitoring on, and also needs either the keep-on-top state or the
    /// Garlelix skin.
    /// </summary>
    public bool IsSaveReportVisible => (this._stateStore.GetState().KeepOnTopActive || this._settingsService.GetSettings().Skin == SkinEnum.Garlelix) && this._settingsService.GetSettings().Monitoring;
    
    private void OnInfoChanged(object sender, PropertyChangedEventArgs e)
    {
        UiDispatcher.RunOnUiThread(() =>
        {
            // Only one upload-status property causes a refresh, and the empty name tells WPF
            // bindings that all properties changed.
            if (e.PropertyName == StringResolver.ResolveString(-406592118))
            {
                RaisePropertyChanged2(string.Empty);
            }
        });
    }

    private void OnExecutorChange(object sender, PropertyChangedEventArgs e)
    {
        UiDispatcher.RunOnUiThread(() =>
        {
            string propertyName = e.PropertyName;
            if (propertyName == StringResolver.ResolveString(-406597522))
            {
                RaisePropertyChanged2(string.Empty);
            }
            else if (propertyName == StringResolver.ResolveString(-406620814))
            {
                // A second executor property leads to one named change rather than a full refresh.
                RaisePropertyChanged2(StringResolver.ResolveString(-406674435));
            }
        });
    }

    private Task SaveReport()
    {
        SaveFileDialog saveFileDialog =
            new SaveFileDialog {Filter = StringResolver.ResolveString(-406618698),
                InitialDirectory = this._settingsService.GetSettings().SaveReportPath};
        string text = string.Empty;
        // A null result matches no type pattern, so it takes the default label, as does any result
        // type not listed.
        switch (this._executor.CurrentTestResult)
        {
            case CpuLandaraTestResult _:
                text = StringResolver.ResolveString(-406586117);
                break;
            case CpuLinpackTestResult _:
                text = StringResolver.ResolveString(-406674680);
                break;
            case GpuUnrealTestResult _:
                text = StringResolver.ResolveString(-406674663);
                break;
            case VramTestResult _:
                text = StringResolver.ResolveString(-406674643);
                break;
            case PowerSupplyTestResult _:
                text = StringResolver.ResolveString(-406674640);
                break;
            case MemoryTestResult _:
                text = StringResolver.ResolveString(-406592284);
                break;
            default:
                text = StringResolver.ResolveString(-406590541);
                break;
        }
        // The file name is built from a fixed prefix, the current time in a resolved format, the
        // test label picked by the switch, and a fixed suffix.
        saveFileDialog.FileName = StringResolver.ResolveString(-406674610) + DateTime.Now.ToString(StringResolver.ResolveString(-406674606)) + text + StringResolver.ResolveString(-406618630);
        saveFileDialog.Title = StringResolver.ResolveString(-406674579);
        // ShowDialog returns a nullable bool, so comparing with true treats both cancel (false)
        // and null as no choice.
        if (saveFileDialog.ShowDialog() == true)
        {
            // Keeps the chosen folder in the settings object so the next dialog opens there.
            this._settingsService.GetSettings().SaveReportPath = Path.GetDirectoryName(saveFileDialog.FileName);
            this._reportUploader.SetPrimaryValue(saveFileDialog.FileName);
        }
        return Task.CompletedTask;
    }

    private void CancelLoadTest()
    {
        this._executor.ResetSchedule();
    }

    private void OpenLastUploadUrl()
    {
        // A null or empty URL makes the command do nothing instead of starting a process.
        if (string.IsNullOrEmpty(_uploadStatus.LastUploadUrl))
        {
            return;
        }
        System.Diagnostics.Process.Start(_uploadStatus.LastUploadUrl);
    }

    private void RetryUpload()
    {
        // Retry does not upload by itself; it calls NotifyCompleted on the executor again.
        this._executor.NotifyCompleted();
    }

}
