/*
 * Drives the stability-certificate screen: it builds one test schedule, exposes per-type
 * configuration view models and localized titles, tracks the selected certificate type and starts
 * the run. The schedule comes from saved settings when a DTO exists, otherwise from the sensor
 * factory. All four configuration view models receive that same instance, so their edits land in
 * what StartTest saves and executes. The selection is stored on the schedule itself, not in a
 * field of its own.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GarteVio.Models.StabilityCertificate;

public sealed class StabilityCertificateViewModel : ViewModelBase, IStabilityCertificateViewModel, INotifyPropertyChanged
{
    private readonly ITestSchedule schedule;
    private readonly IStorageProvider storageProvider;
    private readonly ILocalizationService localizationService;
    private readonly IScheduleExecutor scheduleExecutor;
    private readonly IJobHolder jobHolder;
    private readonly IScheduleDtoMapper scheduleDtoMapper;
    private readonly ICommandLineArgumentsProvider commandLineArgumentsProvider;
    private ICommand startTestCommand;
    private readonly IStabilityCertificateConfigViewModel systemConfigViewModel;
    private readonly IStabilityCertificateConfigViewModel cpuConfigViewModel;
    private readonly IStabilityCertificateConfigViewModel gpuConfigViewModel;
    private readonly IStabilityCertificateConfigViewModel memoryConfigViewModel;
    private readonly IComingSoonViewModel comingSoonViewModel;

    public StabilityCertificateViewModel(IStorageProvider storageProvider, ILocalizationService localizationService, IScheduleExecutor scheduleExecutor, ISensorFactory sensorFactory, IViewModelFactory viewModelFactory, IJobHolder jobHolder, IScheduleDtoMapper scheduleDtoMapper, ICommandLineArgumentsProvider commandLineArgumentsProvider, IComingSoonViewModel comingSoonViewModel)
    {
        this.storageProvider = storageProvider;
        this.localizationService = localizationService;
        this.scheduleExecutor = scheduleExecutor;
        this.jobHolder = jobHolder;
        this.scheduleDtoMapper = scheduleDtoMapper;
        this.commandLineArgumentsProvider = commandLineArgumentsProvider;
        this.comingSoonViewModel = comingSoonViewModel;
        // A saved schedule DTO wins over the factory default, so the settings stored by the last
        // started test are restored.
        schedule = this.storageProvider.Settings().StabilityCertificateSchedule != null ? scheduleDtoMapper.FromScheduleDto(this.storageProvider.Settings().StabilityCertificateSchedule) : sensorFactory.GetSchedule(GarteVio.Models.Schedule.LandaraScheduleType.StabilityCertificate);

        // The selection is reset to Cpu on every construction, whatever type the saved schedule
        // held.
        schedule.StabilityCertificateType = StabilityCertificateType.Cpu;

        // Config view models are built only when the current job is available; otherwise all four
        // stay null and their properties return null.
        if (jobHolder.GetCurrentJob().IsAvailable)
        {
            systemConfigViewModel = viewModelFactory.CreateStabilityCertificateConfigViewModel(schedule, StabilityCertificateType.System);
            cpuConfigViewModel = viewModelFactory.CreateStabilityCertificateConfigViewModel(schedule, StabilityCertificateType.Cpu);
            gpuConfigViewModel = viewModelFactory.CreateStabilityCertificateConfigViewModel(schedule, StabilityCertificateType.Gpu);
            memoryConfigViewModel = viewModelFactory.CreateStabilityCertificateConfigViewModel(schedule, StabilityCertificateType.Memory);
        }

        // An empty property name asks WPF bindings to refresh every property, so all titles and
        // tooltips are re-read after a language change.
        this.localizationService.PropertyChanged += (sender, e) => { OnPropertyChanged(string.Empty); };
        StartTestCommand = new RelayCommand(OnStartTest);
    }

    public ITestSchedule Schedule => schedule;
    public ICommand StartTestCommand { get => startTestCommand; private set => startTestCommand = value; }

    /// <summary>
    /// Only the Cpu and Memory types show the start command; System and Gpu collapse it.
    /// </summary>
    public Visibility IsStartTestCommandVisible
    {
        get
        {
            if (SelectedStabilityCertificateType != StabilityCertificateType.Cpu && SelectedStabilityCertificateType != StabilityCertificateType.Memory)
                return Visibility.Collapsed;
            return Visibility.Visible;
        }
    }

    public IStabilityCertificateConfigViewModel SystemStabilityCertificateConfigUserControlViewModel => systemConfigViewModel;
    public IStabilityCertificateConfigViewModel CpuStabilityCertificateConfigUserControlViewModel => cpuConfigViewModel;
    public IStabilityCertificateConfigViewModel GpuStabilityCertificateConfigUserControlViewModel => gpuConfigViewModel;
    public IStabilityCertificateConfigViewModel MemoryStabilityCertificateConfigUserControlViewModel => memoryConfigViewModel;
    public IComingSoonViewModel StabilityCertificateComingSoonUserControlViewModel => comingSoonViewModel;
    public string SystemTitle => localizationService[ResourceStrings.GetString(1375905166)];
    public string SystemToolTip => localizationService[ResourceStrings.GetString(1375873294)];
    public string CpuTitle => localizationService[ResourceStrings.GetString(1375905233)];
    public string CpuToolTip => localizationService[ResourceStrings.GetString(1375873369)];
    public string GpuTitle => localizationService[ResourceStrings.GetString(1375905265)];
    public string GpuToolTip => localizationService[ResourceStrings.GetString(1375873377)];
    public string MemoryTitle => localizationService[ResourceStrings.GetString(1375906321)];
    public string MemoryToolTip => localizationService[ResourceStrings.GetString(1375873417)];

    public StabilityCertificateType SelectedStabilityCertificateType
    {
        get => schedule.StabilityCertificateType;
        set
        {
            // The equality check prevents redundant notifications; after a change, two dependent
            // property names are raised.
            if (schedule.StabilityCertificateType == value)
                return;
            schedule.StabilityCertificateType = value;
            OnPropertyChanged(ResourceStrings.GetString(1375873492));
            OnPropertyChanged(ResourceStrings.GetString(1375873531));
        }
    }

    private void StartTest()
    {
        // Nothing is saved or run while the current job is unavailable.
        if (!jobHolder.GetCurrentJob().IsAvailable)
            return;
        // The schedule is persisted before execution starts, so the next construction restores
        // these settings even if the run throws.
        storageProvider.Settings().StabilityCertificateSchedule = scheduleDtoMapper.ToScheduleDto(schedule);
        storageProvider.Save();
        schedule.StabilityCertificateType = SelectedStabilityCertificateType;
        scheduleExecutor.ExecuteAsync(schedule, false);
        OnPropertyChanged(ResourceStrings.GetString(1375862937));
    }

    /// <summary>
    /// Adapts StartTest to the RelayCommand signature; the command parameter is ignored.
    /// </summary>
    private void OnStartTest(object parameter) => StartTest();
}
