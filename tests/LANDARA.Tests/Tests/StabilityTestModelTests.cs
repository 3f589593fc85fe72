using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.Vram;
using GarteVio.Infrastructure;
using GarteVio.Interfaces.Models.Tests.Memory;
using GarteVio.Models.Tests;
using SimpleInjector;
using Xunit;

public class StabilityTestModelTests
{
    /// <summary>
    /// The program's own registrations, with the settings file given by --config; a file that holds no settings is
    /// the one load that skips the validation, which needs WPF.
    /// </summary>
    internal static Container CreateContainer()
    {
        Assert.NotNull(ProgramHome.Directory_);
        var settings = Path.GetTempFileName();
        File.WriteAllText(settings, "null");
        var container = new Container();
        container.Options.EnableAutoVerification = false;
        return ServiceRegistration.RegisterServices(container, new[] { "test", "--config=" + settings });
    }

    /// <summary>
    /// A test out of the collection that TestScheduleRunner takes, by its place there: under Mono the CPU test and
    /// Linpack can't be created (a 16 KB struct passed by value, a culture under a hidden name).
    /// </summary>
    internal static T GetTest<T>(Container container, int index) => (T)container.GetAllInstances<ITest>().ElementAt(index);

    /// <summary>
    /// Runs the worker that the model started where the model can reach it: named maps cross no process under Mono,
    /// so the same exe runs again in a domain of the test process, and spoils a value of its work on every pass
    /// (WORKER_FAULT_AFTER), so that it reports errors too. The returned action waits for it to end once the
    /// model has stopped it, and unloads the domain with the worker's threads.
    /// </summary>
    private static Action RunWorker(string exe, params string[] args)
    {
        Environment.SetEnvironmentVariable("WORKER_FAULT_AFTER", "1");
        var domain = AppDomain.CreateDomain(Path.GetFileName(exe));
        var worker = new Thread(() => domain.ExecuteAssembly(exe, args));
        worker.Start();
        return () =>
        {
            Assert.True(worker.Join(10000), exe + " did not stop");
            Environment.SetEnvironmentVariable("WORKER_FAULT_AFTER", null);
            AppDomain.Unload(domain);
        };
    }

    private static int ErrorsLogged(List<TestLogEventArgs> lines) =>
        lines.Where(l => l.Type == TestLogLineType.Error).Sum(l => Convert.ToInt32(l.GetArguments()[0]));

    private static List<TestLogEventArgs> Log(ITest test)
    {
        var lines = new List<TestLogEventArgs>();
        test.TestLogLineGenerated += (sender, line) => { lock (lines) lines.Add(line); };
        return lines;
    }

    internal static void WaitFor(Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++)
        {
            Thread.Sleep(100);
        }
    }

    [Fact]
    public void Memory_counts_the_errors_and_cycles_its_worker_reports_and_stops_it()
    {
        GarteVio.Models.Tests.Memory.Memory.CopyAndInstallPrerequisites().Wait();
        ITest test = GetTest<GarteVio.Models.Tests.Memory.Memory>(CreateContainer(), 2);
        var lines = Log(test);
        var config = (MemoryConfig)new TestProfile { TestType = TestType.Memtest }.CreateTestConfig();
        config.Threads = MemoryThreads.Fixed;
        config.FixedThreadCount = 2;
        config.MemoryMemUnit = MemoryMemUnit.MiB;
        config.MemoryInMiB = 1024;

        var result = (MemoryTestResult)test.Prepare(config);
        test.Start(false);
        var worker = RunWorker(Path.Combine(Path.GetTempPath(), AppHelper.Instance.AppId, "memtest", "LandaraMem.exe"));
        WaitFor(() => result.Errors > 0 && result.Hash != null);
        var running = result.Status;
        test.Stop().Wait();
        worker();

        Assert.Equal(TestStatus.Running, running);
        Assert.Equal(1024, result.Memory);
        Assert.True(result.Cycle >= 1 && result.Errors > 0);
        Assert.Equal(result.Errors, ErrorsLogged(lines));
        Assert.Equal(64, result.Hash.Length);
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
        // DXGI finds no card here: the list gets the detector's own placeholder card.
        container.GetInstance<IItemsProvider>().GetGpus().Add(new GraphicCardInfo());
        ITest test = GetTest<GarteVio.Models.Tests.Vram.Vram>(container, 5);
        var lines = Log(test);

        var result = (VramTestResult)test.Prepare(new TestProfile { TestType = TestType.Vram }.CreateTestConfig());
        test.Start(false);
        var stopped = RunWorker(worker);
        WaitFor(() => result.Errors > 0);
        test.Stop().Wait();
        stopped();

        Assert.Equal(1024, result.Memory);
        Assert.True(result.Cycle >= 1 && result.Errors > 0);
        Assert.Equal(result.Errors, ErrorsLogged(lines));
        Assert.All(lines.Where(l => l.Type == TestLogLineType.Error), l => Assert.Equal(Strings.LogFormat_ErrorFound, l.GetDetails()));
        Assert.Equal(TestStatus.Stopped, result.Status);
    }

    [Fact]
    public void Vram_memory_in_mib_is_taken_when_no_card_is_listed()
    {
        var container = CreateContainer();
        using (var scope = new Scope(container))
        {
            IVramViewModel vram = new GraphicCardViewModel(container.GetInstance<IRepositoryFactory>(), container.GetInstance<ILocalizer>(), new ViewModelFactory(container, scope));
            vram.Config = new VramConfig();

            vram.MemoryMb = "2048";

            Assert.Equal("2048", vram.MemoryMb);
        }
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
        var stopped = RunWorker(worker, "0");
        WaitFor(() => result.Errors > 0);
        test.Stop().Wait();
        stopped();

        Assert.True(result.Errors > 0);
        Assert.Equal(result.Errors, ErrorsLogged(lines));
        Assert.All(lines.Where(l => l.Type == TestLogLineType.Error), l => Assert.Equal(new object[] { 0, "Card 0" }, l.GetArguments().Skip(1)));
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
        container.GetInstance<IItemsProvider>().GetGpus().Add(new GraphicCardInfo());
        ITest test = container.GetInstance<IGpuUnrealTest>();

        var result = test.Prepare(new TestProfile { TestType = TestType.GpuUnreal }.CreateTestConfig());
        test.Start(false);

        Assert.NotEqual(TestStatus.Running, result.Status);
    }
}
