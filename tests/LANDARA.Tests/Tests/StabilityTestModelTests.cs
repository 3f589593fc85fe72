using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.Tests;
using SimpleInjector;
using Xunit;

public class StabilityTestModelTests
{
    /// <summary>
    /// ServiceRegistration.RegisterServices' lines for the test models and what they take (that file is not in the
    /// build yet); the settings are held as the program holds them once loaded.
    /// </summary>
    private static Container CreateContainer()
    {
        Assert.NotNull(ProgramHome.Directory_);
        var container = new Container();
        container.Options.EnableAutoVerification = false;
        container.RegisterInstance<ICommandLineOptions>(new CommandLineHandler(new string[0]));
        container.Register<ModelFactory, ObjectFactory>(Lifestyle.Singleton);
        container.Register<CollectorContext, MonitoringService>(Lifestyle.Singleton);
        container.Register<ILocalizer, LanguageManager>(Lifestyle.Singleton);
        container.Register<IItemSource, SensorCatalog>(Lifestyle.Singleton);
        var settings = new HeldSettings();
        settings.GetSettings().Language = Strings.DefaultLanguage;
        container.RegisterInstance<SettingsProvider>(settings);
        container.Register<IDialogService, NativeLibraryBinding>(Lifestyle.Singleton);
        container.Register<ISensorSource, SensorSource>(Lifestyle.Singleton);
        container.Register<ISensor, SensorViewModel>(Lifestyle.Transient);
        container.Register<IDeviceSeries, SensorChartItem>(Lifestyle.Transient);
        container.Register<IDeviceSeriesStore, ItemsContainer>(Lifestyle.Transient);
        container.Register<SensorMonitor2>(Lifestyle.Singleton);
        container.Register<ISensorMonitor>(() =>
        {
            container.GetInstance<ISettingsRepository>();
            return container.GetInstance<SensorMonitor2>();
        }, Lifestyle.Singleton);
        container.Register<ICpuInfo, CpuInfoViewModel2>(Lifestyle.Transient);
        container.Register<ISystemInfoProvider, SensorGroup>(Lifestyle.Singleton);
        container.Register<IHwInfoDescriptor, HardwareComponentViewModel>(Lifestyle.Transient);
        container.Register<IComponentProvider, DeviceItemsViewModel>(Lifestyle.Singleton);
        container.Register<IMemoryModuleInfo, HwComponentViewModel>(Lifestyle.Transient);
        container.Register<IBenchmarkCounters, SystemInfoViewModel>(Lifestyle.Singleton);
        container.Register<ISettingsRepository, HardwareInfoViewModel>(Lifestyle.Singleton);
        container.Register<IItemsProvider, GpuAdapterDetector>(Lifestyle.Singleton);
        container.Register<IRepositoryFactory, HardwareIdentityManager>(Lifestyle.Singleton);
        container.Register<IGraphViewModel, ThreadCountGraphViewModel>(Lifestyle.Singleton);
        container.Register<IMetricReporter, CounterDeltaReporter>(Lifestyle.Singleton);
        container.Register<Gpu3dTestEngine, CounterRecorder>(Lifestyle.Transient);
        container.Register<IAppConfig, ResultDeltaRecorder>(Lifestyle.Singleton);
        container.Register<GpuWorker, Gpu3dTestViewModel2>(Lifestyle.Transient);
                container.Register<IGpu3dTest, GarteVio.Models.Tests.Gpu3d.Gpu3d>(Lifestyle.Singleton);
        return container;
    }

    /// <summary>
    /// The worker's end of a model's channel: named maps don't cross processes under Mono, so the test writes the
    /// response's fields where the worker would (after the Block8 header and the request). Field by field: Mono
    /// refuses to pass the larger responses by value.
    /// </summary>
    private static void WriteResponse<TRequest, TResponse>(string name, params (string Field, ulong[] Values)[] fields)
        where TRequest : struct
        where TResponse : struct
    {
        var offset = Marshal.SizeOf<Block8>() + Marshal.SizeOf<TRequest>();
        using (var file = MemoryMappedFile.CreateOrOpen(name, offset + Marshal.SizeOf<TResponse>()))
        using (var view = file.CreateViewAccessor())
        {
            foreach (var field in fields)
            {
                view.WriteArray(offset + (long)Marshal.OffsetOf<TResponse>(field.Field), field.Values, 0, field.Values.Length);
            }
        }
    }

    private static List<TestLogEventArgs> Log(ITest test)
    {
        var lines = new List<TestLogEventArgs>();
        test.TestLogLineGenerated += (sender, line) => { lock (lines) lines.Add(line); };
        return lines;
    }

    private static void WaitFor(Func<bool> condition)
    {
        for (var i = 0; i < 50 && !condition(); i++)
        {
            Thread.Sleep(100);
        }
    }

    [Fact]
    public void Memory_counts_the_errors_and_cycles_its_worker_reports_and_stops_it()
    {
        GarteVio.Models.Tests.Memory.Memory.CopyAndInstallPrerequisites().Wait();
        var container = CreateContainer();
        container.Register<GarteVio.Models.Tests.Memory.Memory>(Lifestyle.Singleton);
        ITest test = container.GetInstance<GarteVio.Models.Tests.Memory.Memory>();
        var lines = Log(test);

        var result = (GarteVio.Data.Tests.Memory.MemoryTestResult)test.Prepare(new TestProfile { TestType = TestType.Memtest }.CreateTestConfig());
        test.Start(false);
        WriteResponse<RegisterBlock7, MetricSnapshot>("CounterMap0", ("Value0", new ulong[] { 4, 3, 512 }));
        WaitFor(() => result.Cycle == 4);
        var running = result.Status;
        test.Stop().Wait();

        Assert.Equal(TestStatus.Running, running);
        Assert.Equal(new[] { 3, 512, 4 }, new[] { result.Errors, result.Memory, result.Cycle });
        Assert.Equal(3ul, lines.First(l => l.Type == TestLogLineType.Error).GetArguments().Single());
        Assert.Equal(TestStatus.Stopped, result.Status);
        Assert.Equal(TestLogLineType.Info, lines.Last().Type);
    }

    [Fact]
    public void Vram_logs_the_errors_its_worker_reports_and_counts_them_in_the_result()
    {
        GarteVio.Models.Tests.Vram.Vram.CopyAndInstallPrerequisites().Wait();
        // Windows starts the extracted worker under the name without its ".exe"; Mono doesn't look for it.
        var worker = Path.Combine(Path.GetTempPath(), Constants.AppNameUnderline, Constants.Vram_x64, Constants.Vram_LandaraVram);
        File.Copy(worker + ".exe", worker, true);
        var container = CreateContainer();
        container.Register<GarteVio.Models.Tests.Vram.Vram>(Lifestyle.Singleton);
        // DXGI finds no card here: the list gets the detector's own placeholder card.
        container.GetInstance<IItemsProvider>().GetGpus().Add(new GraphicCardInfo());
        ITest test = container.GetInstance<GarteVio.Models.Tests.Vram.Vram>();
        var lines = Log(test);

        var result = (VramTestResult)test.Prepare(new TestProfile { TestType = TestType.Vram }.CreateTestConfig());
        test.Start(false);
        WriteResponse<CpuTimeSample, PerfSnapshot>("Landara CPU 0", ("Value0", new ulong[] { 2, 5, 1024 }));
        WaitFor(() => result.Cycle == 2);
        test.Stop().Wait();

        Assert.Equal(new[] { 5, 1024, 2 }, new[] { result.Errors, result.Memory, result.Cycle });
        var error = lines.Single(l => l.Type == TestLogLineType.Error);
        Assert.Equal(Strings.LogFormat_ErrorFound, error.GetDetails());
        Assert.Equal(5ul, error.GetArguments().Single());
        Assert.Equal(TestStatus.Stopped, result.Status);
    }

    [Fact]
    public void Gpu3d_logs_the_card_errors_its_worker_reports_and_counts_them_in_the_result()
    {
        GarteVio.Models.Tests.Gpu3d.Gpu3d.CopyAndInstallPrerequisites().Wait();
        // Windows starts the extracted worker under the name without its ".exe"; Mono doesn't look for it.
        var worker = Path.Combine(Path.GetTempPath(), "LANDARA", "Test", "3D");
        File.Copy(worker + ".exe", worker, true);
        var container = CreateContainer();
        // DXGI finds no card here: the list gets the detector's own placeholder card.
        container.GetInstance<IItemsProvider>().GetGpus().Add(new GraphicCardInfo { Name = "Card 0" });
        ITest test = container.GetInstance<IGpu3dTest>();
        var lines = Log(test);

        var result = (Gpu3dTestResult)test.Prepare(new TestProfile { TestType = TestType.Gpu3D }.CreateTestConfig());
        test.Start(false);
        WriteResponse<CpuCounters, StressBuffer>("CounterData0", ("Word3", new ulong[] { 3 }));
        WaitFor(() => result.Errors == 3);
        test.Stop().Wait();

        Assert.Equal(3, result.Errors);
        var error = lines.Single(l => l.Type == TestLogLineType.Error);
        Assert.Equal(new object[] { 3, 0, "Card 0" }, error.GetArguments());
        Assert.Equal(TestStatus.Stopped, result.Status);
    }

    [Fact]
    public void Monitoring_only_accepts_its_own_config_and_stops_with_a_log_line()
    {
        ITest test = new GarteVio.Models.Tests.MonitoringOnly.MonitoringOnly();
        var lines = new List<TestLogEventArgs>();
        test.TestLogLineGenerated += (sender, line) => lines.Add(line);

        Assert.Null(test.Prepare(new VramConfig()));
        var result = test.Prepare(new TestProfile { TestType = TestType.MonitoringOnly }.CreateTestConfig());
        test.Start(false);
        test.Stop().Wait();

        Assert.IsType<MonitoringOnlyTestModel>(result);
        Assert.Equal(TestStatus.Stopped, result.Status);
        Assert.Equal(TestLogLineType.Info, Assert.Single(lines).Type);
    }

    [Fact]
    public void Gpu_unreal_does_not_start_without_a_licence()
    {
        var container = CreateContainer();
        container.Register<IStateStore, LicenseChecker>(Lifestyle.Singleton);
        container.Register<GpuBackend, CounterDeltaCollector>(Lifestyle.Transient);
        container.Register<IGpuTest, GpuTestController>(Lifestyle.Transient);
        container.Register<GarteVio.Models.Tests.GpuUnreal.GpuUnreal>(Lifestyle.Singleton);
        container.GetInstance<IItemsProvider>().GetGpus().Add(new GraphicCardInfo());
        ITest test = container.GetInstance<GarteVio.Models.Tests.GpuUnreal.GpuUnreal>();

        var result = test.Prepare(new TestProfile { TestType = TestType.GpuUnreal }.CreateTestConfig());
        test.Start(false);

        Assert.NotEqual(TestStatus.Running, result.Status);
    }
}
