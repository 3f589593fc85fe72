/*
 * Page view model for benchmark selection. It exposes the injected child view models for binding
 * and keeps SelectedBenchmark in step with the settings object from SettingsProvider. It also
 * relays change notifications from its services. The constructor loads the stored selection before
 * subscribing to anything. After that, a localizer change notifies every property so the localized
 * names refresh. A schedule executor change for one resource-named property is re-raised under the
 * same name, so bindings on this view model see it too.
 */
using System.ComponentModel;
using GarteVio.Models.Tests;

public sealed class BenchmarkPageViewModel : ViewModelBase, BenchmarkAreaViewModel
{
    private readonly ILocalizer _localizationService;
    private readonly IScheduleExecutor _scheduleExecutor;
    private readonly SettingsProvider _storageProvider;
    private TestType _selectedBenchmark;
    private readonly IWaitingViewModel _waitingViewModel;
    private readonly ILogViewModel _logViewModel;
    private readonly ITestTimerViewModel _progressViewModel;
    private readonly IBenchmarkScoresViewModel _benchmarkScoreViewModel;
    private readonly IClosable _cpuBenchmarkViewModel;
    private readonly IClosable _memoryBenchmarkViewModel;

    public BenchmarkPageViewModel(
        ILocalizer localizationService,
        IWaitingViewModel waitingViewModel,
        IScheduleExecutor scheduleExecutor,
        ILogViewModel logViewModel,
        SettingsProvider storageProvider,
        ITestTimerViewModel progressViewModel,
        IBenchmarkScoresViewModel benchmarkScoreViewModel,
        ISelectable cpuBenchmarkViewModel,
        IMemoryBenchmarkScoreViewModel memoryBenchmarkViewModel)
    {
        _localizationService = localizationService;
        _waitingViewModel = waitingViewModel;
        _scheduleExecutor = scheduleExecutor;
        _logViewModel = logViewModel;
        _storageProvider = storageProvider;
        _progressViewModel = progressViewModel;
        _benchmarkScoreViewModel = benchmarkScoreViewModel;
        _cpuBenchmarkViewModel = cpuBenchmarkViewModel;
        _memoryBenchmarkViewModel = memoryBenchmarkViewModel;

        // This goes through the setter below. A stored value that is not a benchmark is ignored
        // and the field keeps its default. A value SetProperty sees as unchanged is not written
        // back to settings.
        SelectedBenchmark = _storageProvider.GetSettings().SelectedBenchmark;

        _localizationService.PropertyChanged += _localizationService_PropertyChanged;
        _scheduleExecutor.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == ResourceStrings.GetString(1375911729))
            {
                NotifyPropertyChanged(ResourceStrings.GetString(1375911729));
            }
        };
    }

    public IWaitingViewModel WaitingUserControlViewModel => _waitingViewModel;

    public ILogViewModel LogUserControlViewModel => _logViewModel;

    public ITestTimerViewModel ProgressUserControlViewModel => _progressViewModel;

    public IBenchmarkScoresViewModel BenchmarkScoreUserControlViewModel => _benchmarkScoreViewModel;

    public IClosable CpuBenchmarkUserControlViewModel => _cpuBenchmarkViewModel;

    public IClosable MemoryBenchmarkUserControlViewModel => _memoryBenchmarkViewModel;

    public bool IsScheduleExecuting => _scheduleExecutor.IsScheduleExecuting;

    public bool IsMonitoringEnabled => _storageProvider.GetSettings().Monitoring;

    public bool IsAreaVisible { get; set; }

    public TestType SelectedBenchmark
    {
        set
        {
            // Non-benchmark test types are dropped silently, leaving the previous selection in
            // place.
            if (!TestTypeExtensions.IsBenchmark(value))
            {
                return;
            }

            if (!SetProperty(ref _selectedBenchmark, value))
            {
                return;
            }

            // Only an actual change reaches the settings object returned by GetSettings.
            _storageProvider.GetSettings().SelectedBenchmark = value;
        }
        get => _selectedBenchmark;
    }

    public string BenchCpuName => _localizationService[ResourceStrings.GetString(1375900390)];

    public string BenchMemoryName => _localizationService[ResourceStrings.GetString(1375899759)];

    private void _localizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name is the INotifyPropertyChanged convention for "all properties
        // changed", so every binding, including both localized names, is read again.
        NotifyPropertyChanged(string.Empty);
    }
}
