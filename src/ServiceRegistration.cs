/*
 * Maps each service interface to an implementation in a SimpleInjector container and returns that
 * same container for chaining. Singleton registrations give one shared instance per container;
 * transient ones give a new instance on every resolve. The test runners are registered as an
 * ordered collection in addition to the single registrations. All of this must run before the
 * container is first used, since SimpleInjector locks registrations after the first resolve.
 */
using System;
using SimpleInjector;

public static class ServiceRegistration
{
    /// <summary>
    /// The container must not be null. SimpleInjector by default throws when a service type is
    /// registered twice, so this should run once per container.
    /// </summary>
    public static Container RegisterServices(Container container)
    {
        container.Register<ICommandLineArgumentsProvider, CommandLineOptions>(Lifestyle.Singleton);
        // One sensor factory is shared; SensorMonitor's constructor takes it.
        container.Register<ISensorFactory, SensorFactory>(Lifestyle.Singleton);
        container.Register<IEventSubscriptionHost, MonitoringRefresher>(Lifestyle.Singleton);
        // One localizer is shared, so its PropertyChanged reaches every view model that
        // subscribed, such as PowerSupplyViewModel.
        container.Register<ILocalizationService, Localizer>(Lifestyle.Singleton);
        container.Register<IBenchmarkResultsProvider, MonitoringService>(Lifestyle.Singleton);
        // SensorMonitor reads its monitoring flags from this shared settings store.
        container.Register<IStorageProvider, SettingsManager>(Lifestyle.Singleton);
        container.Register<IJobHolder, UpdateScheduler>(Lifestyle.Singleton);
        // Both are singletons, so SensorMonitor's constructor, which reopens the provider and
        // probes every hardware type, runs once per container, on first resolve.
        container.Register<IFanControlProvider, NativeLibraryBinding>(Lifestyle.Singleton);
        container.Register<IMonitoringService, SensorMonitor>(Lifestyle.Singleton);
        // Transient, so each resolve gives a fresh instance.
        container.Register<ISensorData, SensorViewModel>(Lifestyle.Transient);
        container.Register<ISensorGraphItem, SensorChartItem>(Lifestyle.Transient);
        container.Register<ISensorItemsStore, ItemListViewModel>(Lifestyle.Transient);
        container.Register<IMonitoringData, SensorMonitor2>(Lifestyle.Singleton);
        container.Register<ICpuInfo, CpuInfoProvider>(Lifestyle.Transient);
        container.Register<ITestOptions, HwInfoComponentViewModel>(Lifestyle.Singleton);
        container.Register<ITestItem, HardwareInfoModel>(Lifestyle.Transient);
        container.Register<ISysInfoProvider, ItemTreeLoader>(Lifestyle.Singleton);
        container.Register<IMemoryModuleInfo, LogWriter>(Lifestyle.Transient);
        container.Register<IHardwareInfoCollector, MemoryInfoViewModel>(Lifestyle.Singleton);
        container.Register<IHardwareComponentInfo, HwInfoSummary>(Lifestyle.Singleton);
        container.Register<ISensorProvider, GpuAdapterDetector>(Lifestyle.Singleton);
        // PowerSupplyViewModel receives this shared test context, which supplies its test options
        // and its sensor provider.
        container.Register<ITestContext, TestContext>(Lifestyle.Singleton);
        container.Register<IBenchmarkScheduleViewModel, BenchmarkScoresViewModel>(Lifestyle.Singleton);
        container.Register<CpuLandaraSharedMemory, ThemeService>(Lifestyle.Singleton);
        container.Register<ISharedMemory, CounterDiffCollector>(Lifestyle.Singleton);
        container.Register<IViewFactory, CounterDeltaTracker>(Lifestyle.Transient);
        container.Register<IDeltaReporter, CounterDeltaReporter>(Lifestyle.Singleton);
        container.Register<INavigationService, NavigationService>(Lifestyle.Transient);
        container.Register<IGpuUnrealTestRunner, ClipboardService>(Lifestyle.Transient);
        container.Register<IGpuUnrealTestRun, GarteVio.Models.Tests.GpuUnreal.GpuUnreal>(Lifestyle.Singleton);
        container.Register<ITestController, StressTestItem>(Lifestyle.Transient);
        container.Register<ICpuLandaraTestViewModel, GarteVio.Models.Tests.Landara.CpuLandara>(Lifestyle.Singleton);
        container.Register<IGpu3dViewModel, GarteVio.Models.Tests.Gpu3d.Gpu3d>(Lifestyle.Singleton);
        // Resolving IEnumerable<ITestRunner> yields these runners in this order. CpuLandara, Gpu3d
        // and GpuUnreal are also registered above under other interfaces.
        container.Collection.Register<ITestRunner>(
            new Type[]
            {
                typeof(GarteVio.Models.Tests.Landara.CpuLandara),
                typeof(GarteVio.Models.Tests.Linpack.CpuLinpack),
                typeof(GarteVio.Models.Tests.Memory.Memory),
                typeof(GarteVio.Models.Tests.Gpu3d.Gpu3d),
                typeof(GarteVio.Models.Tests.GpuUnreal.GpuUnreal),
                typeof(GarteVio.Models.Tests.Vram.Vram),
                typeof(GarteVio.Models.Tests.PowerSupply.PowerSupply),
                typeof(GarteVio.Models.Tests.MonitoringOnly.MonitoringOnly),
                typeof(GarteVio.Models.Benchmark.Cpu.CpuBenchmark),
                typeof(GarteVio.Models.Benchmark.Memory.MemoryBenchmark)
            },
            Lifestyle.Singleton);
        // The registrations below follow the same rule: singletons are built once on first
        // resolve, and transients on every resolve.
        container.Register<IScheduleExecutor, ReportService>(Lifestyle.Singleton);
        container.Register<IVersionUpdater, VersionUpdateChecker>(Lifestyle.Singleton);
        container.Register<ITestLogEntryWriter, WindowService>(Lifestyle.Transient);
        container.Register<ITestLogLineWriter, TestLogLine>(Lifestyle.Transient);
        container.Register<ITestExecutionRecord, MessageBoxService>(Lifestyle.Transient);
        // Transient, so every resolve yields a new TestRun.
        container.Register<ITestExecution, TestRun>(Lifestyle.Transient);
        container.Register<IRealTimeMonitoringViewModel, MonitoringSettings>(Lifestyle.Transient);
        container.Register<ITestConfig2, TestSettings>(Lifestyle.Transient);
        container.Register<ITestSchedule, ScheduleViewModel>(Lifestyle.Transient);
        container.Register<IStabilityCertificateConverter, StabilityCertificateMapper>(Lifestyle.Singleton);
        container.Register<ISysInfoDtoFactory, MainViewModel>(Lifestyle.Singleton);
        container.Register<ISensorDtoMapper, SensorDataProvider>(Lifestyle.Singleton);
        container.Register<IBenchmarkDtoMapper, TestSelector>(Lifestyle.Singleton);
        container.Register<IScheduleDtoMapper, ScheduleMapper>(Lifestyle.Singleton);
        container.Register<IExecutionControl, SensorTreeBuilder>(Lifestyle.Singleton);
        container.Register<IExecutionReporter, ProgressListener>(Lifestyle.Singleton);
        container.Register<IScheduleUploadViewModel, ScheduleUploadState>(Lifestyle.Singleton);
        container.Register<IScheduleUploadViewModel2, ScheduleResultUploader>(Lifestyle.Singleton);
        // Returns the container it was given, now holding every registration above.
        return container;
    }
}
