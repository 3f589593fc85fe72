/*
 * Coordinates the test screen's child view models and decides which panel is shown. ShowProgress
 * turns on when any schedule view raises one property and off when the test buttons raise another.
 * IsStabilityCertificate picks between the testing controls and the certificate panels, which are
 * split by whether the current job is licensed. Executor, settings and language changes are
 * forwarded into this object's notifications.
 */
using System.ComponentModel;
using System.Linq;

public sealed class TestScreenViewModel : ViewModelBase, IAdvancedTestViewModel, IHeaderViewModel, INotifyPropertyChanged
{
    private readonly ILocalizationService _localizationService;
    private readonly IStorageProvider _storageProvider;
    private readonly IScheduleExecutor _scheduleExecutor;
    private readonly IJobHolder _jobHolder;
    private bool _showProgress;
    private bool _isStabilityCertificate;
    private readonly IMonitoringPageViewModel _monitoringPage;
    private readonly IReportActionsViewModel _testButtons;
    private readonly IMonitoringTabViewModel2 _usageAggregator;
    private readonly IProgressViewModel _progress;
    private readonly IComplexScheduleViewModel _complexSchedule;
    private readonly IScheduleTestViewModel _simpleSchedule;
    private readonly IStabilityCertificateViewModel _stabilityCertificate;
    private readonly IUnlockLicenseViewModel _unlockWithLicense;

    public TestScreenViewModel(ILocalizationService localizationService, IStorageProvider storageProvider,
        IMonitoringData monitoringData, IProgressViewModel progress, IScheduleExecutor scheduleExecutor,
        IMonitoringPageViewModel monitoringPage, IComplexScheduleViewModel complexSchedule,
        IScheduleTestViewModel simpleSchedule, IMonitoringTabViewModel2 usageAggregator,
        IReportActionsViewModel testButtons, IStabilityCertificateViewModel stabilityCertificate,
        IJobHolder jobHolder, IUnlockLicenseViewModel unlockWithLicense)
    {
        _localizationService = localizationService;
        _storageProvider = storageProvider;
        _progress = progress;
        _scheduleExecutor = scheduleExecutor;
        _scheduleExecutor.PropertyChanged += OnScheduleExecutorPropertyChanged;
        _monitoringPage = monitoringPage;
        _complexSchedule = complexSchedule;
        _simpleSchedule = simpleSchedule;
        _usageAggregator = usageAggregator;
        // Must follow the _usageAggregator assignment, because the property reads that field;
        // ToList copies the sensors, so later changes to the source are not seen.
        UsageAggregatorUserControlViewModel.Sensors = monitoringData.Sensors.Cast<ISensor>().ToList();
        _testButtons = testButtons;
        _stabilityCertificate = stabilityCertificate;
        _jobHolder = jobHolder;
        _unlockWithLicense = unlockWithLicense;

        // Only a change of one specific setting is forwarded, as two of this object's property
        // names; other settings changes are ignored.
        _storageProvider.Settings.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == ResourceStrings.GetString(1375896947))
            {
                OnPropertyChanged(ResourceStrings.GetString(1375862966));
                OnPropertyChanged(ResourceStrings.GetString(1375862992));
            }
        };

        // These subscriptions go through the properties, so they rely on the fields assigned
        // above; the three schedule-type views share one handler.
        TestButtonsUserControlViewModel.PropertyChanged += OnTestButtonsPropertyChanged;
        SimpleScheduleUserControlViewModel.PropertyChanged += OnSchedulePropertyChanged;
        ComplexScheduleUserControlViewModel.PropertyChanged += OnSchedulePropertyChanged;
        StabilityCertificateUserControlViewModel.PropertyChanged += OnSchedulePropertyChanged;

        // An empty name marks every property as changed, so all localized text bound to this
        // object is re-read.
        _localizationService.PropertyChanged += (sender, e) => OnPropertyChanged(string.Empty);
    }

    public IMonitoringPageViewModel TestingAreaMonitoringUserControlViewModel => _monitoringPage;

    public IReportActionsViewModel TestButtonsUserControlViewModel => _testButtons;

    public IMonitoringTabViewModel2 UsageAggregatorUserControlViewModel => _usageAggregator;

    public IProgressViewModel ProgressUserControlViewModel => _progress;

    public IComplexScheduleViewModel ComplexScheduleUserControlViewModel => _complexSchedule;

    public IScheduleTestViewModel SimpleScheduleUserControlViewModel => _simpleSchedule;

    public IStabilityCertificateViewModel StabilityCertificateUserControlViewModel => _stabilityCertificate;

    public IUnlockLicenseViewModel UnlockWithLicenseUserControlViewModel => _unlockWithLicense;

    /// <summary>
    /// Gives 530 with monitoring on and 640 with it off, read fresh on each access.
    /// </summary>
    public int MinTestHeight => _storageProvider.Settings.Monitoring ? 530 : 640;

    public bool IsMonitoringEnabled => _storageProvider.Settings.Monitoring;

    public bool IsStabilityCertificate
    {
        get => _isStabilityCertificate;
        set => SetPropertyWithDependents(ref _isStabilityCertificate, value,
            new[]
            {
                ResourceStrings.GetString(1375863779), ResourceStrings.GetString(1375862812),
                ResourceStrings.GetString(1375862818)
            },
            ResourceStrings.GetString(1375862857));
    }

    public bool ShowProgress
    {
        get => _showProgress;
        set => SetPropertyWithDependents(ref _showProgress, value,
            new[]
            {
                ResourceStrings.GetString(1375863779), ResourceStrings.GetString(1375862812),
                ResourceStrings.GetString(1375862818)
            },
            ResourceStrings.GetString(1375862886));
    }

    public bool IsAreaVisible
    {
        get => TestingAreaMonitoringUserControlViewModel.DoUpdate;
        set => TestingAreaMonitoringUserControlViewModel.DoUpdate = value;
    }

    /// <summary>
    /// With progress hidden, exactly one of the three Show properties is true; for example,
    /// certificate mode on and an unlicensed job gives only ShowUnlockWithLicenseUserControl. With
    /// progress shown, all three are false.
    /// </summary>
    public bool ShowTestingControl => !_showProgress && !_isStabilityCertificate;

    public bool ShowStabilityCertificateControl
        => !_showProgress && _isStabilityCertificate && _jobHolder.GetCurrentJob().IsLicensed;

    public bool ShowUnlockWithLicenseUserControl
        => !_showProgress && _isStabilityCertificate && !_jobHolder.GetCurrentJob().IsLicensed;

    private void OnScheduleExecutorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == ResourceStrings.GetString(1375911681))
        {
            // Copies the executor's current Execution object into the progress view model when the
            // executor reports a change of one specific property.
            ProgressUserControlViewModel.ScheduleExecution = _scheduleExecutor.Execution;
        }
    }

    private void OnSchedulePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == ResourceStrings.GetString(1375862937))
        {
            // Any of the three schedule views raising this property name switches the screen to
            // the progress panel.
            ShowProgress = true;
        }
    }

    private void OnTestButtonsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == ResourceStrings.GetString(1375862921))
        {
            // The test buttons raising this property name hide progress and return to the testing
            // or certificate panels.
            ShowProgress = false;
        }
    }
}
