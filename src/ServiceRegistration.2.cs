/*
 * Fills a Simple Injector container with the application's services and returns the same
 * container. It registers one command-line handler built in advance, then a long run of
 * interface-to-class mappings, each either Singleton (one shared instance for the container's
 * lifetime) or Transient (a new instance on every resolve), then one collection of test types. It
 * must run before anything is resolved, because Simple Injector locks a container against further
 * registrations once it has been used.
 */
using System;
using SimpleInjector;

public static class ServiceRegistration
{
    public static Container RegisterServices(Container container, string[] args)
    {
        // RegisterInstance keeps this one object, built now from the given args, so every consumer
        // of ICommandLineOptions receives the same handler.
        container.RegisterInstance<ICommandLineOptions>(new CommandLineHandler(args));
        // By default Simple Injector throws when a service type is registered twice, so each
        // service type may appear only once in this list.
        container.Register<ModelFactory, ObjectFactory>(Lifestyle.Singleton);
        container.Register<CollectorContext, MonitoringService>(Lifestyle.Singleton);
        container.Register<ILocalizer, LanguageManager>(Lifestyle.Singleton);
        container.Register<IItemSource, SensorCatalog>(Lifestyle.Singleton);
        container.Register<SettingsProvider, JsonSettingsStore>(Lifestyle.Singleton);
        container.Register<IStateStore, LicenseChecker>(Lifestyle.Singleton);
        container.Register<IDialogService, NativeLibraryBinding>(Lifestyle.Singleton);
        container.Register<ISensorSource, SensorSource>(Lifestyle.Singleton);
        // Transient means that each request for ISensor, whether direct or as a constructor
        // dependency, gets its own SensorViewModel.
        container.Register<ISensor, SensorViewModel>(Lifestyle.Transient);
        container.Register<IDeviceSeries, SensorChartItem>(Lifestyle.Transient);
        container.Register<IDeviceSeriesStore, ItemsContainer>(Lifestyle.Transient);
        container.Register<ISensorMonitor, SensorMonitor2>(Lifestyle.Singleton);
        container.Register<ICpuInfo, CpuInfoViewModel2>(Lifestyle.Transient);
        container.Register<ISystemInfoProvider, SensorGroup>(Lifestyle.Singleton);
        container.Register<IHwInfoDescriptor, HardwareComponentViewModel>(Lifestyle.Transient);
        container.Register<IComponentProvider, DeviceItemsViewModel>(Lifestyle.Singleton);
        container.Register<IMemoryModuleInfo, HwComponentViewModel>(Lifestyle.Transient);
        container.Register<IBenchmarkCounters, SystemInfoViewModel>(Lifestyle.Singleton);
        container.Register<ISettingsRepository, HardwareInfoViewModel>(Lifestyle.Singleton);
        container.Register<IItemsProvider, GpuAdapterDetector>(Lifestyle.Singleton);
        container.Register<IRepositoryFactory, HardwareIdentityManager>(Lifestyle.Singleton);
        container.Register<IBenchmarkUploadViewModel, BenchmarkScoresViewModel>(Lifestyle.Singleton);
        container.Register<IGraphViewModel, ThreadCountGraphViewModel>(Lifestyle.Singleton);
        container.Register<IMetricReporter, CounterDeltaReporter>(Lifestyle.Singleton);
        container.Register<Gpu3dTestEngine, CounterRecorder>(Lifestyle.Transient);
        container.Register<IAppConfig, ResultDeltaRecorder>(Lifestyle.Singleton);
        container.Register<GpuBackend, CounterDeltaCollector>(Lifestyle.Transient);
        container.Register<IGpuTest, GpuTestController>(Lifestyle.Transient);
        // GpuUnreal, and below it CpuLandara and Gpu3d, are registered as singletons for their own
        // interfaces here and again inside the ITest collection.
        container.Register<IGpuUnrealTest, GarteVio.Models.Tests.GpuUnreal.GpuUnreal>(Lifestyle.Singleton);
        container.Register<GpuWorker, Gpu3dTestViewModel2>(Lifestyle.Transient);
        container.Register<ICpuLandaraViewModel, GarteVio.Models.Tests.Landara.CpuLandara>(Lifestyle.Singleton);
        container.Register<IGpu3dTest, GarteVio.Models.Tests.Gpu3d.Gpu3d>(Lifestyle.Singleton);
        // Collection.Register keeps the listed order, so resolving IEnumerable<ITest> yields these
        // ten test types in this order, each with the Singleton lifestyle.
        container.Collection.Register<ITest>(new Type[]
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
        }, Lifestyle.Singleton);
        // The remaining registrations are ordinary one-service mappings. Their order does not
        // change resolution, because Simple Injector builds object graphs only when they are first
        // requested.
        container.Register<IScheduleExecutor, TestScheduleRunner>(Lifestyle.Singleton);
        container.Register<IVersionUpdateViewModel, VersionUpdateChecker>(Lifestyle.Singleton);
        container.Register<ITestLogListener, TestLogLine>(Lifestyle.Transient);
        container.Register<FormattedLogLine, LogLine>(Lifestyle.Transient);
        container.Register<PeriodExecution2, TestExecutionRecord>(Lifestyle.Transient);
        container.Register<ScheduleExecution, PageCacheViewModel>(Lifestyle.Transient);
        container.Register<ExecutionDto, MonitoringSettings>(Lifestyle.Transient);
        container.Register<ITestSchedulePeriod, TestProfile>(Lifestyle.Transient);
        container.Register<ISchedule, ScheduleConfigViewModel>(Lifestyle.Transient);
        container.Register<IScheduleMapper, StabilityCertificateMapper>(Lifestyle.Singleton);
        container.Register<ISysInfoDtoMapper, SysInfoMapper>(Lifestyle.Singleton);
        container.Register<IFanController, SensorDtoMapper>(Lifestyle.Singleton);
        container.Register<IBenchmarkDtoMapper, BenchmarkMapper>(Lifestyle.Singleton);
        container.Register<IScheduleDtoMapper, ScheduleMapper>(Lifestyle.Singleton);
        container.Register<ITestRunner, ExecutionCache>(Lifestyle.Singleton);
        container.Register<ExecutionLogger, ProgressListener>(Lifestyle.Singleton);
        container.Register<IUploadStatus, ScheduleUploadViewModel>(Lifestyle.Singleton);
        container.Register<Dispatcher, ScheduleUploader>(Lifestyle.Singleton);
        // Returning the argument lets callers chain further setup or Verify on the same container.
        // No new container is created.
        return container;
    }
}
