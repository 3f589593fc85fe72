/*
 * Builds the main test screen from its child view models and decides which of three panels is
 * shown. The constructor wires the handlers. A start notification from either schedule panel or
 * the stability-certificate panel sets ShowProgress, and a matching notification from the test
 * buttons clears it. Schedule executions are forwarded to the progress view model, and monitoring
 * or language changes re-raise the dependent properties.
 */
using System.ComponentModel;
using System.Linq;

public sealed class MainViewModel : NotifyPropertyChangedBase, IMainScreen, AreaViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer _localizer;
    private readonly SettingsProvider _settingsProvider;
    private readonly IScheduleExecutor _scheduleExecutor;
    private readonly IStateStore _stateStore;
    private bool _showProgress;
    private bool _isStabilityCertificate;
    private readonly IMonitoringViewModel _testingAreaMonitoringViewModel;
    private readonly TestButtonsViewModel _testButtonsViewModel;
    private readonly ISensorCardViewModel _usageAggregatorViewModel;
    private readonly ITestTimerViewModel _progressViewModel;
    private readonly ISchedulePanelViewModel _complexScheduleViewModel;
    private readonly IScheduleViewModel _simpleScheduleViewModel;
    private readonly IStabilityCertificateViewModel _stabilityCertificateViewModel;
    private readonly IUnlockWithLicenseViewModel _unlockWithLicenseViewModel;

    public MainViewModel(
        ILocalizer localizer,
        SettingsProvider settingsProvider,
        ISensorMonitor sensorMonitor,
        ITestTimerViewModel progressUserControlViewModel,
        IScheduleExecutor scheduleExecutor,
        IMonitoringViewModel testingAreaMonitoringUserControlViewModel,
        ISchedulePanelViewModel complexScheduleUserControlViewModel,
        IScheduleViewModel simpleScheduleUserControlViewModel,
        ISensorCardViewModel usageAggregatorUserControlViewModel,
        TestButtonsViewModel testButtonsUserControlViewModel,
        IStabilityCertificateViewModel stabilityCertificateUserControlViewModel,
        IStateStore stateStore,
        IUnlockWithLicenseViewModel unlockWithLicenseUserControlViewModel
    )
    {
        _localizer = localizer;

        _settingsProvider = settingsProvider;

        _progressViewModel = progressUserControlViewModel;

        _scheduleExecutor = scheduleExecutor;

        _scheduleExecutor.PropertyChanged += OnScheduleExecutorPropertyChanged;

        _testingAreaMonitoringViewModel = testingAreaMonitoringUserControlViewModel;

        _complexScheduleViewModel = complexScheduleUserControlViewModel;

        _simpleScheduleViewModel = simpleScheduleUserControlViewModel;

        _usageAggregatorViewModel = usageAggregatorUserControlViewModel;

        // The sensor list is copied once here, so sensors the monitor gains later do not reach the
        // usage card.
        UsageAggregatorUserControlViewModel.Sensors = sensorMonitor.Sensors.Cast<ISensorItem>().ToList();

        _testButtonsViewModel = testButtonsUserControlViewModel;

        _stabilityCertificateViewModel = stabilityCertificateUserControlViewModel;

        _stateStore = stateStore;

        _unlockWithLicenseViewModel = unlockWithLicenseUserControlViewModel;

        // The handler is attached to the settings object returned at this moment. Monitoring
        // changes on it refresh IsMonitoringEnabled and MinTestHeight.
        _settingsProvider.GetSettings().PropertyChanged
            += OnSettingsPropertyChanged;

        TestButtonsUserControlViewModel.PropertyChanged
            += OnTestButtonsPropertyChanged;

        SimpleScheduleUserControlViewModel.PropertyChanged
            += OnStartRequested;

        ComplexScheduleUserControlViewModel.PropertyChanged
            += OnStartRequested;

        StabilityCertificateUserControlViewModel.PropertyChanged
            += OnStartRequested;

        // An empty property name tells bindings that every property changed, so all localized text
        // refreshes.
        _localizer.PropertyChanged += (
            (
                sender,
                e
            ) => RaisePropertyChanged2(string.Empty)
        );
    }

    public IMonitoringViewModel TestingAreaMonitoringUserControlViewModel => _testingAreaMonitoringViewModel;

    public TestButtonsViewModel TestButtonsUserControlViewModel => _testButtonsViewModel;

    public ISensorCardViewModel UsageAggregatorUserControlViewModel => _usageAggregatorViewModel;

    public ITestTimerViewModel ProgressUserControlViewModel => _progressViewModel;

    public ISchedulePanelViewModel ComplexScheduleUserControlViewModel => _complexScheduleViewModel;

    public IScheduleViewModel SimpleScheduleUserControlViewModel => _simpleScheduleViewModel;

    public IStabilityCertificateViewModel StabilityCertificateUserControlViewModel => _stabilityCertificateViewModel;

    public IUnlockWithLicenseViewModel UnlockWithLicenseUserControlViewModel => _unlockWithLicenseViewModel;

    public int MinTestHeight => !_settingsProvider.GetSettings().Monitoring ? 640 : 530;

    public bool IsMonitoringEnabled => _settingsProvider.GetSettings().Monitoring;

    public bool IsStabilityCertificate
    {
        get => _isStabilityCertificate;
        // Both flag setters pass the names of the three derived visibility properties along with
        // the value, so their bindings can re-read them.
        set => this.SetStruct(
            ref _isStabilityCertificate,
            value,
            new[]
            {
                "ShowTestingControl",
                "ShowStabilityCertificateControl",
                "ShowUnlockWithLicenseUserControl"
            }
        );
    }

    public bool ShowProgress
    {
        get => _showProgress;
        set => this.SetStruct(
            ref _showProgress,
            value,
            new[]
            {
                "ShowTestingControl",
                "ShowStabilityCertificateControl",
                "ShowUnlockWithLicenseUserControl"
            }
        );
    }

    public bool IsAreaVisible
    {
        // Area visibility maps straight onto the monitoring child's DoUpdate flag.
        get => TestingAreaMonitoringUserControlViewModel.DoUpdate;

        set => TestingAreaMonitoringUserControlViewModel.DoUpdate = value;
    }

    /// <summary>
    /// When ShowProgress is false, exactly one panel is visible: testing if the certificate flag is
    /// off, otherwise the certificate panel when unlocked or the unlock prompt when locked. When
    /// ShowProgress is true, all three are hidden.
    /// </summary>
    public bool ShowTestingControl => !_showProgress && !_isStabilityCertificate;

    /// <summary>
    /// The unlock state is read on each get, but nothing here raises a change for it. Bindings
    /// therefore see a new state only after one of the two flags changes or the language changes.
    /// </summary>
    public bool ShowStabilityCertificateControl => !_showProgress
                                                   && _isStabilityCertificate
                                                   && _stateStore.GetState().IsUnlocked;

    public bool ShowUnlockWithLicenseUserControl => !_showProgress
                                                    && _isStabilityCertificate
                                                    && !_stateStore.GetState().IsUnlocked;

    private void OnScheduleExecutorPropertyChanged(
        object sender,
        PropertyChangedEventArgs e
    )
    {
        // Only Execution changes are forwarded, and the progress view model receives the
        // executor's current value.
        if (e.PropertyName == nameof(IScheduleExecutor.Execution))
        {
            ProgressUserControlViewModel.ScheduleExecution = _scheduleExecutor.Execution;
        }
    }

    private void OnStartRequested(
        object sender,
        PropertyChangedEventArgs e
    )
    {
        // The same comparison serves all three panels subscribed in the constructor, and any other
        // property change is ignored.
        if (e.PropertyName == StringResolver.ResolveString(-406622506))
        {
            ShowProgress = true;
        }
    }

    private void OnTestButtonsPropertyChanged(
        object sender,
        PropertyChangedEventArgs e
    )
    {
        // Only this one property name from the test buttons brings the screen back from progress
        // to the panels.
        if (e.PropertyName == StringResolver.ResolveString(-406622490))
        {
            ShowProgress = false;
        }
    }

    private void OnSettingsPropertyChanged(
        object sender,
        PropertyChangedEventArgs e
    )
    {
        if (e.PropertyName == "Monitoring")
        {
            RaisePropertyChanged2("IsMonitoringEnabled");

            RaisePropertyChanged2("MinTestHeight");
        }
    }
}
