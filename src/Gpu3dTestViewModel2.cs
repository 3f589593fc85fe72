/*
 * Drives one GPU 3D test run as an external process. SetProgress picks the GPU by index from the
 * log repository and records that index as the run count. Configure then packs that adapter's
 * identifiers and the chosen settings into counters for the engine, starts the executable with the
 * index as its argument and marks the run active. On each sensor refresh, an active run whose
 * process has exited is stopped, which notifies status handlers with the index. RunAsync ends a
 * run by waiting for the process and shutting the engine down.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Interfaces.Models.Tests.Gpu3d;

public sealed class Gpu3dTestViewModel2 : GpuWorker {
    private readonly IRepositoryFactory repositoryFactory;
    private ProcessRunner gpu3DExeProcess;
    private Gpu3dTestEngine engine;
    private bool isRunning;
    private AdapterInfoBase adapterInfo;
    private Gpu3dConfig config;
    private int runCount;
    private EventHandler<IndexEventArgs> statusEventHandler;

    public Gpu3dTestViewModel2(IRepositoryFactory repositoryFactory, Gpu3dTestEngine engine, CollectorContext collectorContext) {
        this.repositoryFactory = repositoryFactory;
        this.engine = engine;
        collectorContext.SensorsRefreshed += OnSensorsRefreshed;
    }
    public int GetRunCount() => runCount;

    private void SetRunCount(int value) {
        runCount = value;
    }

    /// <summary>
    /// Nothing happens while no run is active. The method also returns early while the process is
    /// alive or has exited with code 587, so only other exits stop the run.
    /// </summary>
    private void OnSensorsRefreshed(object sender, EmptyEventArgs2 e) {
        if (!isRunning) return;
        if (gpu3DExeProcess.IsRunning()) return;
        if (gpu3DExeProcess.GetExitCode() == 587) return;
        Stop();
    }

    private void Stop() {
        if (gpu3DExeProcess.IsRunning()) {
            gpu3DExeProcess.Stop();
        }
        isRunning = false;
        // The handler is copied to a local before the null check, so a removal between the check
        // and the call cannot make it null.
        var handler = statusEventHandler;
        if (handler == null) return;
        var args = new IndexEventArgs();
        args.SetIndex(GetRunCount());
        handler(this, args);
    }

    public void SetProgress(int index) {
        engine.SetIndex(index);
        SetRunCount(index);
        adapterInfo = repositoryFactory.GetLogRepository().GetGpus()[index];
    }

    public void AddProgressHandler(EventHandler<TestEventArgs> handler) {
        engine.AddChangedHandler(handler);
    }

    public void RemoveProgressHandler(EventHandler<TestEventArgs> handler) {
        engine.RemoveChangedHandler(handler);
    }

    public void AddStatusHandler(EventHandler<IndexEventArgs> handler) {
        statusEventHandler += handler;
    }

    public void RemoveStatusHandler(EventHandler<IndexEventArgs> handler) {
        statusEventHandler -= handler;
    }

    /// <summary>
    /// Reads adapterInfo, so SetProgress must have run first. The mode becomes a 0/1 flag; for
    /// example, ErrorDetection gives Counter5 = 1.
    /// </summary>
    private CpuCounters BuildCounters() {
        var counters = new CpuCounters();
        counters.Counter1 = (ulong)adapterInfo.GetPciDeviceId();
        counters.Counter5 = config.Mode == Gpu3dMode.ErrorDetection ? 1UL : 0UL;
        counters.Counter7 = (ulong)config.UsageLimit;
        counters.Counter6 = (ulong)config.ShaderComplexity;
        counters.Counter2 = adapterInfo.GetLuidLow();
        counters.Counter3 = adapterInfo.GetLuidHigh();
        return counters;
    }

    public async Task RunAsync() {
        // Cleared first so that a sensor refresh during the wait does not call Stop and raise the
        // status event for this run.
        isRunning = false;
        engine.ResetValues();
        var exited = await gpu3DExeProcess.WaitForExitAsync();
        if (!exited) {
            gpu3DExeProcess.Stop();
        }
        engine.Shutdown();
    }

    public void Configure(Gpu3dConfig s, string executable) {
        config = s;
        gpu3DExeProcess?.Stop();
        engine.SetFirstValue(BuildCounters());
        gpu3DExeProcess = new ProcessRunner(executable, GetRunCount().ToString(), false, false);
        gpu3DExeProcess.Start(ProcessPriorityClass.Normal);
        isRunning = true;
    }

    public TestStatus GetStatus() {
        if (!isRunning) return TestStatus.Stopped;
        if (gpu3DExeProcess == null) return TestStatus.Crashed;
        if (!gpu3DExeProcess.IsRunning()) return TestStatus.Crashed;
        return TestStatus.Running;
    }
}
