/*
 * Builds the SimpleInjector container for the program. It sets the default scoped lifestyle, lets
 * ServiceRegistration add its services using the arguments, and then maps each view-model and
 * dialog service to its implementation. Lifestyle.Scoped registrations give one instance per
 * scope, shared by everything resolved in that scope. Lifestyle.Transient ones give a new instance
 * on every resolution. The ISplitterViewModel service is the one exception: which implementation
 * it gets depends on the class that consumes it.
 */
using SimpleInjector;

public static class DiContainerBuilder
{
    public static Container CreateContainer(string[] args)
    {
        Container container = new Container();
        // With the Flowing lifestyle, a scope is an explicit Scope object that is carried through
        // resolution. Every Lifestyle.Scoped registration below therefore lives once per Scope,
        // and it is meant to be resolved from a Scope, for example through Scope.GetInstance.
        container.Options.DefaultScopedLifestyle = ScopedLifestyle.Flowing;
        // These registrations come first. By default SimpleInjector throws when the same service
        // type is registered a second time, so ServiceRegistration must not also register any
        // service type listed below.
        ServiceRegistration.RegisterServices(container, args);

        // The factory is scoped, so every view model in one scope that asks for IViewModelFactory
        // shares a single instance.
        container.Register<IViewModelFactory, ViewModelFactory>(Lifestyle.Scoped);
        container.Register<IReportUploader, ScreenshotExporter>(Lifestyle.Scoped);

        // SimpleInjector chooses among conditional registrations by their predicates. A
        // TestingAreaMonitoringUserControlViewModel gets a SizeSettingsViewModel as its
        // ISplitterViewModel, and a MonitoringAreaMonitoringUserControlViewModel gets a
        // MonitoringLayoutViewModel. No lifestyle is given, so these use the container's default
        // lifestyle.
        container.RegisterConditional<ISplitterViewModel, SizeSettingsViewModel>(c => c.Consumer.ImplementationType == typeof(SelneVel.ViewModels.Monitoring.TestingAreaMonitoringUserControlViewModel));
        container.RegisterConditional<ISplitterViewModel, MonitoringLayoutViewModel>(c => c.Consumer.ImplementationType == typeof(SelneVel.ViewModels.Monitoring.MonitoringAreaMonitoringUserControlViewModel));
        // The fallback covers every other consumer. c.Handled is true once an earlier conditional
        // registration has matched, so this one must stay after the two above.
        container.RegisterConditional<ISplitterViewModel, GridSplitViewModel>(c => !c.Handled);

        // Dialog launchers, commands and small item view models are transient, so each consumer
        // receives its own instance. Service types that are abstract base classes, such as
        // DialogLauncherBase or AsyncCommandBase, are registered the same way as interfaces.
        container.Register<DeviceUsageInfo, DeviceEntry>(Lifestyle.Transient);
        container.Register<DialogLauncherBase, DialogLauncher>(Lifestyle.Transient);
        container.Register<IMessageHandler, ComponentDialogLauncher>(Lifestyle.Transient);
        container.Register<IScheduleHandler, ScheduleDialogPresenter>(Lifestyle.Transient);
        container.Register<IHandler, CpuAdvancedConfigCommand>(Lifestyle.Transient);
        container.Register<AsyncCommandBase2, DialogLauncher3>(Lifestyle.Transient);
        container.Register<ICoreSelector, ShowDialogWithIdsCommand>(Lifestyle.Transient);
        container.Register<ClearCacheOperation, DialogOpener>(Lifestyle.Transient);
        container.Register<LoadOperation, DialogLauncher2>(Lifestyle.Transient);
        container.Register<AsyncCommandBase, DialogOpener2>(Lifestyle.Transient);
        // The dialog host controller is scoped, so all dialog launchers resolved in one scope
        // share the same coordinator.
        container.Register<IDialogHostController, DialogCoordinator>(Lifestyle.Scoped);
        container.Register<ISensorCardViewModel, CpuUsageCardViewModel>(Lifestyle.Transient);
        container.Register<ISettingItem, NamedValue>(Lifestyle.Transient);
        container.Register<IInstructionSetItem, LocalizedOption>(Lifestyle.Transient);
        container.Register<ILicenseViewModel, AboutViewModel>(Lifestyle.Scoped);
        container.Register<IBrowserLinkViewModel, HelpLinksViewModel>(Lifestyle.Scoped);
        container.Register<DialogContext, AboutViewModel2>(Lifestyle.Scoped);
        container.Register<IUpdateViewModel, UpdateViewModel>(Lifestyle.Scoped);
        container.Register<IWaitingViewModel, WaitingViewModel>(Lifestyle.Scoped);
        container.Register<IUnlockWithLicenseViewModel, UnlockLicenseViewModel>(Lifestyle.Scoped);
        container.Register<IBarGraphViewModel, BarGraphItemViewModel>(Lifestyle.Transient);
        container.Register<IBarChartViewModel, LandaraBarsViewModel>(Lifestyle.Transient);
        container.Register<ISensorGraphViewModel, SensorPlotViewModel>(Lifestyle.Transient);
        container.Register<ISquareGraphCollectionViewModel, GraphGridViewModel>(Lifestyle.Transient);
        container.Register<ISensorGraphViewModel2, SensorGraphViewModel>(Lifestyle.Transient);
        container.Register<ISensorViewModel, SensorTileViewModel>(Lifestyle.Transient);
        container.Register<IMonitoringTableGraphViewModel, MonitoringViewModel3>(Lifestyle.Transient);
        container.Register<ISensorFilterViewModel, MonitoringViewModel>(Lifestyle.Transient);
        // These two scoped monitoring view models are the consumers tested by the conditional
        // ISplitterViewModel predicates. They are registered by the same fully qualified types
        // that those predicates compare against.
        container.Register<IMonitoringViewModel, SelneVel.ViewModels.Monitoring.TestingAreaMonitoringUserControlViewModel>(Lifestyle.Scoped);
        container.Register<IMonitoringPanelViewModel, SelneVel.ViewModels.Monitoring.MonitoringAreaMonitoringUserControlViewModel>(Lifestyle.Scoped);
        container.Register<ISensorTableViewModel, SensorMonitorViewModel>(Lifestyle.Transient);
        container.Register<ITabItemViewModel, UsageTabItemViewModel>(Lifestyle.Transient);
        container.Register<IUsageGraphsViewModel, App.Ui.UsageGraphsViewModel>(Lifestyle.Transient);
        container.Register<ICpuCoreUsageViewModel, App.Ui.CpuCoreUsageViewModel>(Lifestyle.Scoped);
        container.Register<BenchmarkAreaViewModel, BenchmarkPageViewModel>(Lifestyle.Scoped);
        container.Register<IMainScreen, MainViewModel>(Lifestyle.Scoped);
        container.Register<ISysInfoViewModel, SysInfoPanelViewModel>(Lifestyle.Scoped);
        container.Register<IMonitoringScreen, MonitoringTimerViewModel>(Lifestyle.Scoped);
        container.Register<ISettingsViewModel, SettingsViewModel2>(Lifestyle.Scoped);
        container.Register<GeneralSettingsViewModel, SettingsViewModel>(Lifestyle.Scoped);
        container.Register<IStressStopSettingsViewModel, SecuritySettingsViewModel>(Lifestyle.Scoped);
        container.Register<IMonitoringSettingsViewModel, MonitoringSettingsViewModel>(Lifestyle.Scoped);
        container.Register<ILogViewModel, LogViewModel>(Lifestyle.Scoped);
        container.Register<ISchedulePanelViewModel, ScheduleViewModel>(Lifestyle.Scoped);
        container.Register<IScheduleViewModel, ScheduleTestViewModel>(Lifestyle.Scoped);
        container.Register<ITestDurationViewModel, TestDurationViewModel>(Lifestyle.Scoped);
        container.Register<IDurationSettings, SchedulePeriodViewModel>(Lifestyle.Scoped);
        container.Register<ISchedulePeriodViewModel, TestSelectionViewModel>(Lifestyle.Scoped);
        container.Register<IRefreshable, MonitoringViewModel2>(Lifestyle.Transient);
        container.Register<IDialog, MonitoringDialogViewModel>(Lifestyle.Scoped);
        container.Register<ISensorMonitoringViewModel, SensorsViewModel>(Lifestyle.Scoped);
        container.Register<LicenseRequiredViewModel, LicenseBannerViewModel>(Lifestyle.Scoped);
        // The individual score views, including IScoreViewModel and IHardwareView, are transient
        // and therefore a separate instance each time. BenchmarkScoresViewModel2, which holds
        // lists of them, is scoped and so shared within its scope.
        container.Register<BenchmarkScoreRankViewModel, BenchmarkScoreViewModel>(Lifestyle.Transient);
        container.Register<ISelectable, CpuBenchmarkViewModel2>(Lifestyle.Transient);
        container.Register<IScoreViewModel, CpuResultViewModel>(Lifestyle.Transient);
        container.Register<IMemoryBenchmarkScoreViewModel, MemoryBenchmarkViewModel2>(Lifestyle.Transient);
        container.Register<IHardwareView, BenchmarkHeaderViewModel>(Lifestyle.Transient);
        container.Register<IBenchmarkScoresViewModel, BenchmarkScoresViewModel2>(Lifestyle.Scoped);
        container.Register<ICpuBenchmarkViewModel, App.Ui.CpuBenchViewModel>(Lifestyle.Scoped);
        container.Register<IMemoryBenchViewModel, App.Ui.MemoryBenchViewModel>(Lifestyle.Scoped);
        container.Register<ICpuLandaraResultConsumer, CpuLandaraTestViewModel>(Lifestyle.Transient);
        container.Register<ILinpackViewModel, LinpackViewModel>(Lifestyle.Transient);
        container.Register<ITestResultView, MemoryTestViewModel>(Lifestyle.Transient);
        container.Register<ITestViewModel, Gpu3dTestViewModel>(Lifestyle.Transient);
        container.Register<IGpuUnrealResultViewModel, GpuUnrealIntensityViewModel>(Lifestyle.Transient);
        container.Register<IVramTest, VramResultViewModel>(Lifestyle.Transient);
        container.Register<IPowerSupplyView, CpuInstructionSetViewModel>(Lifestyle.Transient);
        container.Register<IOxyGraphCollectionViewModel, PropertyListViewModel>(Lifestyle.Transient);
        // Per-result and per-core view models are transient. The configuration pages for each test
        // that follow are mostly scoped, so one scope keeps a single state for each test page.
        container.Register<ICpuBenchmarkResultViewModel, CpuBenchmarkViewModel>(Lifestyle.Transient);
        container.Register<IMemoryBenchmarkViewModel, MemoryBenchmarkResultViewModel>(Lifestyle.Transient);
        container.Register<ICpuCoreViewModel, CoreItemViewModel>(Lifestyle.Transient);
        container.Register<ICpuAdvancedThreadViewModel, CpuAdvancedThreadViewModel>(Lifestyle.Scoped);
        container.Register<ICpuLandaraViewModel2, CpuLandaraViewModel>(Lifestyle.Scoped);
        container.Register<ICpuLinpackViewModel, LinpackConfigViewModel>(Lifestyle.Scoped);
        container.Register<IMemoryViewModel, MemoryViewModel>(Lifestyle.Scoped);
        container.Register<IGpu3dViewModel, GpuSettingsViewModel>(Lifestyle.Scoped);
        container.Register<IGpuSelectViewModel, GraphicCardSelectionViewModel>(Lifestyle.Transient);
        container.Register<IGpuUnrealViewModel, GpuUnrealConfigViewModel>(Lifestyle.Scoped);
        container.Register<IVramViewModel, GraphicCardViewModel>(Lifestyle.Scoped);
        container.Register<IPowerSupplyViewModel, GpuLandaraViewModel>(Lifestyle.Scoped);
        container.Register<IMonitoringOnlyViewModel, MonitoringOnlyViewModel>(Lifestyle.Scoped);
        container.Register<ITestTimerViewModel, TestScheduleViewModel>(Lifestyle.Scoped);
        container.Register<ITestResultViewModel, TestResultViewModel>(Lifestyle.Scoped);
        container.Register<TestButtonsViewModel, TestResultActionsViewModel>(Lifestyle.Scoped);
        container.Register<ITitledValue, ValueRowViewModel>(Lifestyle.Transient);
        container.Register<CpuOverviewViewModel, CpuInfoViewModel>(Lifestyle.Scoped);
        container.Register<IBiosInfo, MotherboardInfoViewModel>(Lifestyle.Scoped);
        container.Register<IMemoryModuleHandler, MemoryChannelViewModel>(Lifestyle.Transient);
        container.Register<MemoryOverviewViewModel, HardwareInfoViewModel3>(Lifestyle.Scoped);
        container.Register<GpuOverviewViewModel, TestPropertyProvider>(Lifestyle.Transient);
        // HardwareInfoViewModel2 is transient for ISysInfoSectionsViewModel, so each consumer gets
        // its own section list. The sys-info page and overview view models are scoped.
        container.Register<ISysInfoOverviewViewModel, ComponentOverviewViewModel>(Lifestyle.Scoped);
        container.Register<IHwInfoComponentViewModel, App.Ui.HwInfoComponentViewModel>(Lifestyle.Transient);
        container.Register<IHwInfoSectionViewModel, App.Ui.HwInfoSectionViewModel>(Lifestyle.Transient);
        container.Register<IFlagsViewModel, FlagsTitleViewModel>(Lifestyle.Transient);
        container.Register<ISysInfoSectionsViewModel, HardwareInfoViewModel2>(Lifestyle.Transient);
        container.Register<ISysInfoPageViewModel, SysInfoViewModel>(Lifestyle.Scoped);
        container.Register<IStabilityCertificateConfig, StabilityCertificateViewModel>(Lifestyle.Transient);
        container.Register<IStabilityCertificateViewModel, StabilityCertificateViewModel2>(Lifestyle.Scoped);
        container.Register<IComingSoonView, ComingSoonViewModel>(Lifestyle.Scoped);
        // The main view model and the MainWindow are both scoped, so a window resolved in a scope
        // shares the scope's instances of every scoped view model above. SimpleInjector by default
        // requires each implementation registered here to have exactly one public constructor.
        container.Register<IMainViewModel, MainWindowViewModel>(Lifestyle.Scoped);
        container.Register<App.Ui.MainWindow>(Lifestyle.Scoped);
        return container;
    }
}
