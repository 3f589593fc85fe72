/*
 * Drives one external GPU load process and reports when it ends. SetGpuIndex picks the adapter
 * whose index Configure later passes to the process. Configure stores the settings, stops any
 * earlier process, hands the backend a register block built from the settings, starts the process
 * and flags the test running. Each sensor refresh checks that flag against the process. Once the
 * process has exited, StopProcess clears the flag and raises the stopped event with the GPU index.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Interfaces.Models.Tests.GpuUnreal;

public sealed class GpuTestController : NotifyPropertyChangedBase, IGpuTest
{
    private readonly IRepositoryFactory _repositoryFactory;
    private readonly GpuBackend _backend;
    private AdapterInfoBase _adapter;
    private bool _isRunning;

    private GpuUnrealConfig _config;

    private ProcessRunner _process;

    private int _gpuIndex;

    public GpuTestController(
        IRepositoryFactory repositoryFactory,
        GpuBackend gpuBackend,
        CollectorContext collectorContext
    )
    {
        _repositoryFactory = repositoryFactory;

        _backend = gpuBackend;

        collectorContext.SensorsRefreshed += OnSensorsRefreshed;
    }


    public int GpuIndex
    {
        get => _gpuIndex;

        private set => _gpuIndex = value;
    }

    private event EventHandler<IndexEventArgs> StoppedEvent;

    /// <summary>
    /// Completed handlers are kept by the backend, while the progress pair below subscribes to the
    /// stopped event raised by StopProcess.
    /// </summary>
    public void AttachCompletedHandler(EventHandler<TestEventArgs> handler)
    {
        _backend.AddChangedHandler(handler);
    }

    public void DetachCompletedHandler(EventHandler<TestEventArgs> handler)
    {
        _backend.RemoveChangedHandler(handler);
    }

    public void AttachProgressHandler(EventHandler<IndexEventArgs> handler)
    {
        StoppedEvent += handler;
    }

    public void DetachProgressHandler(EventHandler<IndexEventArgs> handler)
    {
        StoppedEvent -= handler;
    }

    private void OnSensorsRefreshed(
        object sender,
        EmptyEventArgs2 e
    )
    {
        if (!_isRunning)
        {
            return;
        }

        if (_process.IsRunning())
        {
            return;
        }

        // An exit code of 587 is skipped, which leaves the test flagged running and the stopped
        // event unraised.
        if (_process.GetExitCode() == 587)
        {
            return;
        }

        StopProcess();
    }

    private void StopProcess()
    {
        if (_process.IsRunning())
        {
            _process.Stop();
        }

        _isRunning = false;

        IndexEventArgs args = new IndexEventArgs();

        args.SetIndex(GpuIndex);

        StoppedEvent?.Invoke(this, args);
    }

    public void SetGpuIndex(int index)
    {
        _backend.SetIndex(index);

        GpuIndex = index;

        // The adapter list is fetched anew on each call, and an index past its end throws.
        _adapter = _repositoryFactory.GetLogRepository().GetGpus()[index];
    }

    private ulong GetSteadyIntensity()
    {
        switch (_config.SteadyIntensityType)
        {
            case GpuUnrealSteadyIntensityType.Light:

                return 20UL;

            case GpuUnrealSteadyIntensityType.Heavy:

                return 50UL;

            case GpuUnrealSteadyIntensityType.Extreme:

                return 100UL;

            case GpuUnrealSteadyIntensityType.Custom:

                // Custom takes SteadyLoad as it is, while the presets map to 20, 50 and 100; any
                // other enum value throws.
                return (ulong)_config.SteadyLoad;

            default: throw new ArgumentOutOfRangeException();
        }
    }

    private RegisterBlock10 BuildRegisters(bool isGpu)
    {
        // Zero settings are replaced in the shared config object itself before packing. For
        // example, a zero increase interval becomes 30 seconds and is sent as 30000 in Word7.
        if (_config.VariableIntensityIncreaseIntervalTimeSpan <= TimeSpan.Zero)
        {
            _config.VariableIntensityIncreaseIntervalTimeSpan = new TimeSpan(0, 0, 30);
        }

        if (_config.SwitchInterval == 0)
        {
            _config.SwitchInterval = 1000;
        }

        if (_config.SwitchFirstIntensity == 0)
        {
            _config.SwitchFirstIntensity = 20;
        }

        if (_config.SwitchSecondIntensity == 0)
        {
            _config.SwitchSecondIntensity = 80;
        }

        // Word1 is 0 for a GPU run and 1 otherwise, and fractional milliseconds are truncated by
        // the ulong cast.
        return new RegisterBlock10
        {
            Word2 = (ulong)_config.IntensityType,

            Word1 = (ulong)(isGpu ? 0 : 1),

            Word3 = GetSteadyIntensity(),
            Word4 = (ulong)_config.VariableMinIntensity,
            Word5 = (ulong)_config.VariableMaxIntensity,
            Word7 = (ulong)_config.VariableIntensityIncreaseIntervalTimeSpan
                .TotalMilliseconds,
            Word6 = (ulong)_config.VariableIntensityIncreaseStep,
            Word8 = (ulong)_config.SwitchFirstIntensity,
            Word9 = (ulong)_config.SwitchSecondIntensity,
            Word10 = (ulong)_config.SwitchInterval
        };
    }

    public async Task RunGpuTestAsync()
    {
        _isRunning = false;

        _backend.ResetValues();

        // If waiting reports no exit, the process is stopped explicitly before the backend is shut
        // down.
        bool exited = await _process.WaitForExitAsync();

        if (!exited)
        {
            _process.Stop();
        }

        _backend.Shutdown();
    }

    public void Configure(
        GpuUnrealConfig gpuUnrealConfig,
        string filePath,
        bool isGpu
    )
    {
        _config = gpuUnrealConfig;

        _process?.Stop();

        _backend.SetFirstValue(BuildRegisters(isGpu));

        // Both -x and -y get the index from SetGpuIndex, so that method must run first; before it
        // runs, both are 0.
        _process = new ProcessRunner(
            filePath,
            $@" -x={GpuIndex} -y={GpuIndex} -messagebox",
            false,
            false
        );

        _process.Start(
            ProcessPriorityClass.Normal
        );

        _isRunning = true;
    }

    public TestStatus GetStatus()
    {
        if (!_isRunning)
        {
            return TestStatus.Stopped;
        }

        if (_process == null)
        {
            return TestStatus.Crashed;
        }

        // A process that stopped while still flagged running counts as crashed, which covers the
        // 587 exit that the sensor handler leaves alone.
        if (!_process.IsRunning())
        {
            return TestStatus.Crashed;
        }

        return TestStatus.Running;
    }
}
