/*
 * Backs the stability-certificate selection view. It builds its ISchedule from the saved settings
 * schedule, or gets a fresh one from the factory when none is saved, then sets the certificate
 * type from the command line or to Cpu. Four per-type config view models are created only when the
 * startup state's ira is true. The selected type is stored on the schedule and decides whether the
 * start command is visible. Running the command maps the schedule to a DTO, saves settings, and
 * then hands the schedule to the executor.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GarteVio.Models.Schedule;
using GarteVio.Models.CommandLine;
using GarteVio.Models.StabilityCertificate;

public sealed class StabilityCertificateViewModel2 : NotifyPropertyChangedBase, IStabilityCertificateViewModel, INotifyPropertyChanged {

    private readonly ISchedule _schedule;
    private readonly SettingsProvider _schedulesApplication;
    private readonly ILocalizer _optionsApplication;
    private readonly IScheduleExecutor _scheduleApplication;
    private readonly IStateStore _stateStore;
    private readonly IScheduleDtoMapper _scheduleFactory;
    private readonly ICommandLineOptions _commandLineOptions;
    private ICommand _startTestCommand;
    private readonly IStabilityCertificateConfig _systemVm;
    private readonly IStabilityCertificateConfig _cpuSchedCertCfgVm;
    private readonly IStabilityCertificateConfig _gpuSchedCertCfgVm;
    private readonly IStabilityCertificateConfig _memorySchedCertCfgVm;
    private readonly IComingSoonView _comingSoonVm;

    public StabilityCertificateViewModel2(SettingsProvider Applications,
                ILocalizer options,
                IScheduleExecutor scheduleApplication,
                ModelFactory scheduleVmFac,
                IViewModelFactory oaFactory,
                IStateStore lniStartup,
                IScheduleDtoMapper schedFac,
                ICommandLineOptions schedules,
                IComingSoonView oaVmFac) {
        _schedulesApplication = Applications;
        _optionsApplication = options;
        _scheduleApplication = scheduleApplication;
        _stateStore = lniStartup;
        _scheduleFactory   = schedFac;
        _commandLineOptions = schedules;
        _comingSoonVm = oaVmFac;
        // A null saved schedule gives a new one of type StabilityCertificate; otherwise the saved
        // DTO is mapped back into a schedule.
        _schedule = _schedulesApplication.GetSettings().StabilityCertificateSchedule == null ? scheduleVmFac.CreateSchedule(LandaraScheduleType.StabilityCertificate) : schedFac.MapLandaraSchedule(_schedulesApplication.GetSettings().StabilityCertificateSchedule);
        // The type is reset to Cpu after loading, or to the one given on the command line, so the
        // type saved in settings is not carried over into the selection.
        _schedule.StabilityCertificateType = _commandLineOptions.GetMode() == CommandLineMode.StabilityCertificate ? _commandLineOptions.GetStabilityCertificateArguments().StabilityCertificateType : StabilityCertificateType.Cpu;

        // When ira is false, the four config fields stay null and their properties return null.
        if (lniStartup.GetState().ira) {
            _systemVm = oaFactory.CreateCertificateConfigViewModel(_schedule, StabilityCertificateType.System);
            _cpuSchedCertCfgVm = oaFactory.CreateCertificateConfigViewModel(_schedule, StabilityCertificateType.Cpu);
            _gpuSchedCertCfgVm = oaFactory.CreateCertificateConfigViewModel(_schedule, StabilityCertificateType.Gpu);
            _memorySchedCertCfgVm = oaFactory.CreateCertificateConfigViewModel(_schedule, StabilityCertificateType.Memory);
        }

        // Any localizer change raises a notification with an empty property name, the
        // INotifyPropertyChanged convention for all properties, so the titles and tooltips below
        // can be re-read.
        _optionsApplication.PropertyChanged += (sender, args) => RaisePropertyChanged2(string.Empty);
        StartTestCommand                        = new RelayCommand(OptStabilityCertOnClick);
    }

    public ISchedule Schedule => _schedule;

    public ICommand StartTestCommand {
        get => _startTestCommand;
        private set => _startTestCommand = value;
    }

    public Visibility IsStartTestCommandVisible {
        get {
            // Only Cpu and Memory show the start command; System and Gpu hide it.
            if (SelectedStabilityCertificateType != StabilityCertificateType.Cpu && SelectedStabilityCertificateType != StabilityCertificateType.Memory) return Visibility.Hidden;
            return Visibility.Visible;
        }
    }

    public IStabilityCertificateConfig SystemStabilityCertificateConfigUserControlViewModel { get => _systemVm; }
    public IStabilityCertificateConfig CpuStabilityCertificateConfigUserControlViewModel{ get => _cpuSchedCertCfgVm; }
    public IStabilityCertificateConfig GpuStabilityCertificateConfigUserControlViewModel{ get => _gpuSchedCertCfgVm; }
    public IStabilityCertificateConfig MemoryStabilityCertificateConfigUserControlViewModel{ get => _memorySchedCertCfgVm; }
    public IComingSoonView StabilityCertificateComingSoonUserControlViewModel { get => _comingSoonVm; }
    /// <summary>
    /// Titles and tooltips are looked up in the localizer on every read, so they follow the current
    /// language.
    /// </summary>
    public string SystemTitle => _optionsApplication["SystemTabSystemStabilityTest"];
    public string SystemToolTip => _optionsApplication["SystemTabConfigStabilityCertificateTypeTooltip"];
    public string CpuTitle { get => _optionsApplication["SystemTabCpuStabilityTest"]; }
    public string CpuToolTip { get => _optionsApplication["SystemTabConfigStabilityCertificateTypeToolTip2"]; }
    public string GpuTitle { get => _optionsApplication["SystemTabGpuStabilityTest"]; }
    public string GpuToolTip{ get => _optionsApplication["SystemTabConfigStabilityCertificateTypeToolTip3"]; }
    public string MemoryTitle { get => _optionsApplication["SystemTabMemoryStabilityTest"]; }
    public string MemoryToolTip { get => _optionsApplication["SystemTabConfigStabilityCertificateTypeToolTip4"]; }

    public StabilityCertificateType SelectedStabilityCertificateType {
        get => _schedule.StabilityCertificateType;
        set {
            // Setting the same type returns early and raises no notifications.
            if (_schedule.StabilityCertificateType == value) return;

            _schedule.StabilityCertificateType = value;
            RaisePropertyChanged2(nameof(StartTestCommand));
            RaisePropertyChanged2(nameof(IsStartTestCommandVisible));
        }
    }

    /// <summary>
    /// Gets the schedule, makes a DTO out of it, persists it and starts the schedule
    /// </summary>
    private void SaveStabilityCertificateSchedule() {
        // When ira is false, nothing is saved or started, so the start command does nothing.
        if (!_stateStore.GetState().ira) return;
        
        // The schedule is saved to settings before execution starts, so the stored copy matches
        // what is run.
        _schedulesApplication.GetSettings().StabilityCertificateSchedule = _scheduleFactory.GetLandaraSchedule(_schedule);
        _schedulesApplication.Save();
        
        _schedule.StabilityCertificateType = SelectedStabilityCertificateType;
        // The call's result is neither awaited nor kept, so this method returns as soon as the
        // call does.
        _scheduleApplication.StartScheduleAsync(_schedule, false);
        RaisePropertyChanged2(StringResolver.ResolveString(-406622506));
    }

    /// <summary>
    /// The command parameter is ignored.
    /// </summary>
    private void OptStabilityCertOnClick(object obj) {
        SaveStabilityCertificateSchedule();
    }
}
