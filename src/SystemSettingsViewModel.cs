/*
 * Two view models. MemoryViewModel turns a memory test result into localized text properties and
 * four icon rows. It re-raises change for every property when the result, the localization or one
 * setting of the schedule executor changes. MonitoringAreaViewModel ties the monitoring area's
 * visibility to the panel's DoUpdate flag and to a 15-minute timer that shows the update dialog
 * while a job exists.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Threading;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.Memory;
using GarteVio.Interfaces.Models.Tests.Memory;
using SelneVel.Views;

public sealed class MemoryViewModel : ViewModelBase, IMemoryTestViewModel, ITestResultViewModel, INotifyPropertyChanged
{
    private readonly IScheduleExecutor? _settings;
    private readonly ILocalizationService _converter;
    private readonly ObservableCollection<IPackIconViewModel> _properties;

    private MemoryTestResult? _memtest;

    public MemoryViewModel(IScheduleExecutor? settings, ILocalizationService converter)
    {
        _settings = settings;
        _converter = converter;
        // An empty property name tells WPF bindings that all properties changed, so every
        // formatted string is read again. This happens for only one setting name.
        _settings!.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == ResourceStrings.GetString(1375875854))
                {
                    OnPropertyChanged(string.Empty);
                }
            };

        _converter.PropertyChanged += converter_PropertyChanged;
        _properties = new ObservableCollection<IPackIconViewModel>();
    }

    public ObservableCollection<IPackIconViewModel> Properties => _properties;

    /// <summary>
    /// Each text property returns an empty string until Update has supplied a result.
    /// </summary>
    public string Memory => _memtest is not null ? ValueFormatter.FormatValueWithShare(_memtest.Memory) : string.Empty;

    public string ThreadCount => _memtest is not null
        ? _memtest.ThreadCount + ResourceStrings.GetString(1375899316) + _converter[ResourceStrings.GetString(1375874982)]
        : string.Empty;

    /// <summary>
    /// Cycle is shown one-based, so a result with Cycle 0 displays the label followed by 1.
    /// </summary>
    public string Cycle =>
        _memtest is not null
            ? _converter[ResourceStrings.GetString(1375875051)] + (_memtest.Cycle + 1)
            : string.Empty;

    /// <summary>
    /// With no result yet, this falls back to Sse and so shows the non-AVX2 label.
    /// </summary>
    public string InstructionSet =>
        ConvertToText(_memtest?.InstructionSet ?? MemoryInstructionSet.Sse);

    /// <summary>
    /// Any change on the result refreshes all bindings and every icon row.
    /// </summary>
    public void Update(MemoryTestResult settings)
    {
        _memtest = settings;
        _memtest.PropertyChanged += (_, _) =>
        {
            OnPropertyChanged(string.Empty);
            foreach (var item in Properties)
            {
                item.Refresh();
            }
        };

        // The getters are lambdas, so a row shows the current text each time Refresh is called.
        Properties.Add(new PropertyItem(() => PackIconKind.Refresh, () => Cycle));
        Properties.Add(new PropertyItem(() => PackIconKind.AccountHardHat, () => ThreadCount));
        Properties.Add(new PropertyItem(() => PackIconKind.Memory, () => Memory));
        Properties.Add(new PropertyItem(() => PackIconKind.FlaskOutline, () => InstructionSet));
    }

    /// <summary>
    /// Only Avx2 has its own label, and every other instruction set shares the second one.
    /// </summary>
    private string ConvertToText(MemoryInstructionSet instructionSet)
    {
        if (instructionSet == MemoryInstructionSet.Avx2)
        {
            return _converter[ResourceStrings.GetString(1375875787)];
        }

        return _converter[ResourceStrings.GetString(1375875821)];
    }

    private void converter_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(string.Empty);
    }
}

public sealed class MonitoringAreaViewModel : ViewModelBase, IMonitoringTabViewModel, IHeaderViewModel, INotifyPropertyChanged
{
    private readonly ILocalizationService _localizationService;
    private readonly IJobHolder _jobHolder;
    private readonly DispatcherTimer _dispatcherTimer;
    private readonly IMonitoringPanelViewModel _monitoringViewModel;
    private readonly IMainWindowDialogService _dialogService;
    /// <summary>
    /// Used as the minutes argument of TimeSpan(hours, minutes, seconds), so the timer fires every
    /// 15 minutes.
    /// </summary>
    private const int Delay = 15;

    public MonitoringAreaViewModel(ILocalizationService localizationService, IJobHolder jobHolder,
        IMonitoringPanelViewModel monitoringViewModel, IMainWindowDialogService dialogService)
    {
        _localizationService = localizationService;
        _jobHolder = jobHolder;
        _monitoringViewModel = monitoringViewModel;
        _dialogService = dialogService;

        // The timer is created stopped and only starts once IsAreaVisible is set to true.
        _dispatcherTimer = new DispatcherTimer();
        _dispatcherTimer.Interval = new TimeSpan(0, Delay, 0);
        _dispatcherTimer.Tick += DispatcherTimerOnTick;
    }

    public IMonitoringPanelViewModel MonitoringAreaMonitoringUserControlViewModel => _monitoringViewModel;

    public string MonitoringTitle => _localizationService[ResourceStrings.GetString(1375863775)];

    /// <summary>
    /// Visibility is stored in the panel's DoUpdate flag, so showing the area also enables panel
    /// updates. The early return skips a redundant Start or Stop when the value is unchanged.
    /// </summary>
    public bool IsAreaVisible
    {
        get => MonitoringAreaMonitoringUserControlViewModel.DoUpdate;

        set
        {
            if (MonitoringAreaMonitoringUserControlViewModel.DoUpdate == value)
            {
                return;
            }

            MonitoringAreaMonitoringUserControlViewModel.DoUpdate = value;
            if (value)
            {
                _dispatcherTimer.Start();
            }
            else
            {
                _dispatcherTimer.Stop();
            }
        }
    }

    /// <summary>
    /// When no job exists the tick does nothing and the timer keeps running for the next interval.
    /// </summary>
    private async void DispatcherTimerOnTick(object? sender, EventArgs e)
    {
        if (_jobHolder.HasJob())
        {
            // Stopping the timer while the dialog is awaited keeps further ticks from stacking up.
            // Starting it again, if the area is still visible, begins a fresh 15 minutes after the
            // dialog closes.
            _dispatcherTimer.Stop();
            await UiDispatcher.InvokeAsync(RefreshAsync);
            if (IsAreaVisible)
            {
                _dispatcherTimer.Start();
            }
        }
    }

    private async Task CollectDataAsync()
    {
        await _dialogService.ShowUpdateDialogAsync();
    }

    /// <summary>
    /// Refreshing consists only of awaiting the update dialog through the dialog service.
    /// </summary>
    private async Task RefreshAsync()
    {
        await CollectDataAsync();
    }
}
