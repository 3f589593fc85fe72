/*
 * Runs a CPU benchmark in an external executable and turns its outcome into a test result and log
 * lines. Prepare stores the config and a fresh result, and Start writes a configuration block into
 * shared memory, launches the executable and starts a background Monitor task. Monitor waits twice
 * on a named startup event, raising OnBenchStarted on the first signal and OnBenchStopped on the
 * second. Meanwhile a periodic tick handler checks the process and reads hash and score from
 * shared memory once it has exited. _isRunning, _resultData and the process are shared by the tick
 * handler, Monitor and Stop.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;
using GarteVio.Properties;


namespace GarteVio.Models.Benchmark.Cpu
{
    public class CpuBenchmark : ViewModelBase, ICpuBenchmarkViewModel, ITestRunner, INotifyPropertyChanged, IBenchmarkEvents
    {
        private readonly CpuLandaraSharedMemory _cpuLandaraShMem;
        private readonly ITestContext _systemInfo;
        private readonly ILocalizationService _translator;
        
        private CpuBenchmarkConfig _config;
        private bool _isRunning;
        private ExternalProcess _cpuBenchProcStatus;
        private CpuBenchmarkTestResult _resultData;
        private Task _monitorTask;
        private CancellationToken _monitorCancellationToken;
        private CancellationTokenSource _monitorCancellationTokenSource;
        /// <summary>
        /// The event is auto-reset, so each successful WaitOne consumes one signal; Monitor relies
        /// on this to see a start signal and then a separate stop signal on the same handle.
        /// </summary>
        private static readonly EventWaitHandle AppiStartupEventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, "Local\\LANDARA_APPI_STARTUP_EVENT");
        

        #region Initialization

        public CpuBenchmark(IEventSubscriptionHost timeMaster, ITestContext sysInfo, ILocalizationService translator, CpuLandaraSharedMemory cpuLandaraShMem)
        {
            _systemInfo = sysInfo;
            _translator = translator;
            // The tick handler is registered for the object's whole life and does nothing until
            // _isRunning is set by Start.
            timeMaster.AddProgressHandler(_cpuLandaraShMem_OnSecondPassed);
            _cpuLandaraShMem = cpuLandaraShMem;
            // Version 0 is written once here, before any run writes configuration data.
            _cpuLandaraShMem.SetVersion(0);
        }
        
        private static string GetLandaraRootPath()
        {
            return Path.Combine(Path.GetTempPath(), "LANDARA");
        }

        private static string GetLandaraPath()
        {
            return Path.Combine(GetLandaraRootPath(), "Benchmark", "Cpu");
        }

        private static string GetCpuBenchProcessFilename()
        {
            return Path.Combine(GetLandaraPath(), "LandaraAdvancedProcessingInstructions.exe");
        }

        #endregion Initialization
        

        #region Interface Implementation

        public string MissingDependency => string.Empty;
        public TestType TestType => TestType.CpuBenchmark;
        

        public CpuBenchmarkConfig Config
        {
            get => _config;
            private set => SetProperty(ref _config, value);
        }

        public CpuBenchmarkTestResult TestResult
        {
            get => _resultData;
            set => SetProperty(ref _resultData, value);
        }
        
        /// <summary>
        /// Called on each progress tick. Completion is accepted only when the process has exited
        /// with code 587, shared memory shows a nonzero Generation, and Monitor has finished;
        /// otherwise, once the process is gone and Monitor is done, the run counts as a crash.
        /// </summary>
        private void _cpuLandaraShMem_OnSecondPassed(object sender, EmptyEventArgs e)
        {
            if (!_isRunning)
            {
                return;
            }

            if (!_cpuBenchProcStatus.IsRunning())
            {
                if (_cpuBenchProcStatus.GetExitCode() == 587)
                {
                    // The shared memory is refreshed before reading, so Generation reflects what
                    // the process wrote before exiting.
                    _cpuLandaraShMem.RefreshShMem();
                    if (_cpuLandaraShMem.GetData().Generation != 0ul && _monitorTask.IsCompleted)
                    {
                        _isRunning = false;
                        var hashString = string.Empty;
                        unsafe
                        {
                            var data = _cpuLandaraShMem.GetData();
                            byte* array = data.SmallBuffer;
                            // Reserved gives the byte length of the ASCII hash in SmallBuffer; for
                            // example Reserved 64 reads the first 64 bytes.
                            hashString = Encoding.ASCII.GetString(array, (int) _cpuLandaraShMem.GetData().Reserved);
                        }
                        _resultData.Hash = hashString;
                        _resultData.Score = (int) _cpuLandaraShMem.GetData().Generation;
                        
                        // The logged thread count is 1 when Threads is 0 and the logical CPU count
                        // otherwise, matching the single-thread flag set in Slot17.
                        NewTestLogLine(TestLogLineType.Info, nameof(Strings.Cpu), nameof(Strings.Finished), (_config.Threads == 0 ? 1 : _systemInfo.GetTestOptions().GetLogCpuCount()), GetCurrentInstructionSetString(_config.InstructionSet), ValueFormatter.FormatCents(_resultData.Score));
                        _resultData.Status = TestStatus.BenchmarkDone;
                        return;
                    }
                }

                // While Monitor is still waiting for its second signal, an exited process is not
                // judged yet; the next tick checks again.
                if (!_monitorTask.IsCompleted)
                {
                    return;
                }

                // Reached when the process exited with another code, or with 587 but a zero
                // Generation, and Monitor has completed.
                GotCrashed();
            }
        }
        
        
        /// <summary>
        /// Cancelling the token stops any Monitor wait that is still looping.
        /// </summary>
        private void GotCrashed()
        {
            _isRunning = false;
            _monitorCancellationTokenSource.Cancel();
            _resultData.Status = TestStatus.Crashed;
            NewTestLogLine(TestLogLineType.Error, nameof(Strings.Cpu), nameof(Strings.HardwareFailure), null);
        }
        
        /// <summary>
        /// Slot4 carries the detected best instruction set, while Slot18 carries the configured
        /// one. Slot17 is 1 only when Threads is 0.
        /// </summary>
        private LargeBlock GetDefaultConfigurationData()
        {
            var instructionSet = GetCurrentInstructionSet();
            
            var configurationData = new LargeBlock()
            {
                Slot0 = 1,
                Slot1 = 0,
                Slot9 = (ulong) _systemInfo.GetTestOptions().GetSystemTargetMemoryPercentage(),
                Slot10 = (ulong) _systemInfo.GetTestOptions().GetLogCpuCount(),
                Slot4 = (ulong) instructionSet,
                Slot12 = (ulong) (_systemInfo.GetTestOptions().IsAvxSupported() ? 1 : 0),
                Slot17 = (ulong) (_config.Threads == 0 ? 1 : 0)
            };


            if (_config.InstructionSet == CpuLandaraInstructionSet.Avx && !_systemInfo.GetTestOptions().IsFma3Supported())
            {
                // AVX Fallback
                configurationData.Slot18 = 0;
            }
            else
            {
                // For example, a config of Avx2 on any CPU writes Avx2 here; only Avx without FMA3
                // is replaced.
                configurationData.Slot18 = (ulong) _config.InstructionSet;
            }

            return configurationData;
        }

        
        /// <summary>
        /// Start launches the executable from the folder this extraction fills, so this should
        /// complete first.
        /// </summary>
        public static async Task CopyAndInstallPrerequisites()
        {
            await ExtractPrerequisites();
        }


        /// <summary>
        /// Returns null without changes when a run is active or the config is not a
        /// CpuBenchmarkConfig. Start depends on the Config and result set here.
        /// </summary>
        public TestResult Prepare(ITestConfig testConfig)
        {
            if (_isRunning)
            {
                return null;
            }

            if (!(testConfig is CpuBenchmarkConfig cpuBenchmarkConfig))
            {
                return null;
            }
            
            Config = cpuBenchmarkConfig;
            _resultData = new CpuBenchmarkTestResult();
            _resultData.Init(_config);
            _resultData.Score = 0;
            
            // A Monitor task left running from an earlier run is cancelled so it cannot write into
            // the new result.
            if (_monitorTask != null)
            {
                if (_monitorTask.Status == TaskStatus.Running)
                {
                    _monitorCancellationTokenSource.Cancel();
                }
            }

            return _resultData;
        }

        public void Start(bool isStabilityCertificate)
        {
            // The configuration is written before the process is launched, so the executable sees
            // it at startup.
            _cpuLandaraShMem.SetData(GetDefaultConfigurationData());
            _monitorCancellationTokenSource = new CancellationTokenSource();
            _monitorCancellationToken = _monitorCancellationTokenSource.Token;
            // The lambda captures this local copy of the token rather than the field, so this
            // run's Monitor keeps its own token even after a later Start replaces the field.
            var monitorCancellationToken = _monitorCancellationToken;
            _monitorTask = Task.Run(() => Monitor(monitorCancellationToken));
            
            // An executable still running from before is reused instead of starting a second one.
            if (_cpuBenchProcStatus == null || !_cpuBenchProcStatus.IsRunning())
            {
                _cpuBenchProcStatus = new ExternalProcess(GetCpuBenchProcessFilename(), "", true, false);
                _cpuBenchProcStatus.SetPriorityClass(ProcessPriorityClass.Normal);
            }
            

            _isRunning = true;
            _resultData.Status = TestStatus.Running;
        }

        /// <summary>
        /// Expects Start to have run, since it cancels the token source Start creates. The finished
        /// log line is written only when a live process was killed.
        /// </summary>
        public Task Stop()
        {
            _monitorCancellationTokenSource.Cancel();
            _resultData.Status = TestStatus.Stopped;
            _isRunning = false;
            if (_cpuBenchProcStatus != null && _cpuBenchProcStatus.IsRunning())
            {
                _cpuBenchProcStatus.Kill();
                NewTestLogLine(TestLogLineType.Info, nameof(Strings.Cpu), nameof(Strings.StabilityTestFinished), null);
            }
            
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Checks run from widest to narrowest: AVX-512, then AVX2, then AVX, which needs FMA3,
        /// then SSE. A CPU reporting AVX2 gets Avx2 whatever its FMA3 flag.
        /// </summary>
        private CpuLandaraInstructionSet GetCurrentInstructionSet()
        {
            if (_systemInfo.GetTestOptions().IsAvx512Supported())
            {
                return CpuLandaraInstructionSet.Avx512;
            }

            if (_systemInfo.GetTestOptions().IsAvx2Supported())
            {
                return CpuLandaraInstructionSet.Avx2;
            }

            if (!_systemInfo.GetTestOptions().IsFma3Supported())
            {
                return CpuLandaraInstructionSet.Sse;
            }

            return CpuLandaraInstructionSet.Avx;
        }
        
        private string GetCurrentInstructionSetString(CpuLandaraInstructionSet cpuLandaraInstructionSet)
        {

            switch (cpuLandaraInstructionSet)
            {
                case CpuLandaraInstructionSet.Sse:
                    return _translator[nameof(Strings.Sse)];
                case CpuLandaraInstructionSet.Avx:
                    return _translator[nameof(Strings.Avx)];
                case CpuLandaraInstructionSet.Avx2:
                    return _translator[nameof(Strings.Avx2)];
                case CpuLandaraInstructionSet.Avx512:
                    return _translator[nameof(Strings.Avx512)];
                case CpuLandaraInstructionSet.Auto:
                    return _translator[nameof(Strings.Automatic)];
                default:
                    // Any value outside the five listed sets throws, including values cast from
                    // unlisted numbers.
                    throw new ArgumentOutOfRangeException(nameof(cpuLandaraInstructionSet), cpuLandaraInstructionSet, null);
            }
        }

        private static async Task ExtractPrerequisites()
        {
            // The target folder is created before extraction. The path is
            // %TEMP%\LANDARA\Benchmark\Cpu.
            Directory.CreateDirectory(GetLandaraPath());
            
            // The extraction runs on the thread pool so the caller's thread is not blocked while
            // the archive unpacks.
            await Task.Run(() =>
            {
                ArchiveExtractor.Extract7ZipArchive(EmbeddedResources.LoadEmbeddedResource("LandaraAdvancedProcessingInstructions.Resources.LandaraAdvancedProcessingInstructions.exe"), GetLandaraPath());
            });
        }


        #endregion Interface Implementation

        private enum MonitorTaskWaitStatus
        {
            SignalReceived,
            Timeout,
            CancellationRequested
        }

        /// <summary>
        /// Runs on a thread-pool thread. It allows 10 seconds for the first signal and then 20
        /// seconds for the second. On either timeout it kills the process and marks a crash itself,
        /// so the tick handler stops at _isRunning.
        /// </summary>
        private void Monitor(CancellationToken cancellationToken)
        {            
            var result = MonitorTaskWaitOnEvent(AppiStartupEventWaitHandle, 10000, cancellationToken);
            if (result == MonitorTaskWaitStatus.CancellationRequested)
            {
                return;
            }
            if (result == MonitorTaskWaitStatus.Timeout)
            {
                _cpuBenchProcStatus.Kill();
                _isRunning = false;
                _resultData.Status = TestStatus.Crashed;
                NewTestLogLine(TestLogLineType.Error, nameof(Strings.Cpu), nameof(Strings.HardwareFailure), null);
                return;
            }
            
            var startTime = new Stopwatch();
            startTime.Start();
            // The Stopwatch started above is not read afterwards.
            OnBenchStarted?.Invoke(this, new EventArgs());

            result = MonitorTaskWaitOnEvent(AppiStartupEventWaitHandle, 20000, cancellationToken);
            
            if (result == MonitorTaskWaitStatus.CancellationRequested)
            {
                return;
            }
            if (result == MonitorTaskWaitStatus.Timeout)
            {
                _cpuBenchProcStatus.Kill();
                _isRunning = false;
                _resultData.Status = TestStatus.Crashed;
                NewTestLogLine(TestLogLineType.Error, nameof(Strings.Cpu), nameof(Strings.HardwareFailure), null);
                return;
            }
            
            OnBenchStopped?.Invoke(this, new EventArgs());
        }


        /// <summary>
        /// Polls in 100 ms slices so cancellation is noticed quickly. For example, 10000 ms gives
        /// 100 slices. Cancellation is checked after each slice, so it wins even when the signal
        /// arrived in that same slice. A timeout under 100 ms gives zero slices and returns Timeout
        /// at once.
        /// </summary>
        private MonitorTaskWaitStatus MonitorTaskWaitOnEvent(EventWaitHandle eventWaitHandle, int msEventTimeout, CancellationToken cancellationToken)
        {
            var secondsMax = msEventTimeout / 100;
            var wasEventHandleTriggered = false;
            while (!wasEventHandleTriggered && secondsMax > 0)
            {
                wasEventHandleTriggered = eventWaitHandle.WaitOne(100);
                secondsMax--;
                if (cancellationToken.IsCancellationRequested)
                {
                    return MonitorTaskWaitStatus.CancellationRequested;
                }
            }
            
            if (!wasEventHandleTriggered)
            {
                return MonitorTaskWaitStatus.Timeout;
            }
            return MonitorTaskWaitStatus.SignalReceived;
        }

        public event EventHandler<EventArgs> OnBenchStarted;
        public event EventHandler<EventArgs> OnBenchStopped;
        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        /// <summary>
        /// Lines are dropped when nobody subscribes. Callers passing null for parameters hand a
        /// null argument array to SetArguments. The handler is copied first so a concurrent
        /// unsubscribe cannot null it between the check and the call.
        /// </summary>
        private void NewTestLogLine(TestLogLineType type, string system, string message, params object[] parameters)
        {
            var handler = TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            var logLine = new TestLogEventArgs
            {
                Type = type
            };
            logLine.SetMessage(system);
            logLine.SetDetail(message);
            logLine.SetArguments(parameters);
            handler.Invoke(this, logLine);
        }
    }
}
