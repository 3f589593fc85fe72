/*
 * Runs a CPU benchmark as an external process and follows it through a shared-memory view and a
 * named auto-reset wait handle. Prepare must run first to store the config and create a fresh
 * result. Start then writes run options into shared memory, starts a background task that waits
 * for two signals (up to 10 s, then up to 20 s) and raises the started and stopped events, and
 * launches the process unless one is already running. Each sensor refresh re-checks the process;
 * after it exits with code 587 and a nonzero score, the score and hash are copied into the result.
 * Stop cancels the wait and ends the process.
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

namespace GarteVio.Models.Benchmark.Cpu
{
    /// <summary>
    ///     CPU benchmark
    /// </summary>
    public class CpuBenchmark : NotifyPropertyChangedBase, IBenchmarkTest, ITest, INotifyPropertyChanged, IBenchmarkTest2
    {
        /// <summary>
        /// Static and named, so every instance waits on the same system-wide handle. Being
        /// auto-reset, each successful WaitOne consumes one signal, which lets the monitor task
        /// count the two signals in sequence.
        /// </summary>
        private static readonly EventWaitHandle Barrier = new EventWaitHandle(false, EventResetMode.AutoReset, StringResolver.ResolveString(-406586154));

        /// <summary>
        /// Start writes run options through SetFirstValue; the tick handler reads the score and
        /// hash back through GetSecondValue.
        /// </summary>
        private readonly IGraphViewModel _cpuLandaraSharedMemory;

        private readonly IRepositoryFactory _sysInfo;
        private readonly ILocalizer _translator;

        private CpuBenchmarkConfig _config;
        /// <summary>
        /// Replaced on every Start and cancelled by Stop, AbortDueToCrash and Prepare, so Start
        /// must have run before Stop is called.
        /// </summary>
        private CancellationToken _ct;
        private CancellationTokenSource _cts;
        private EventHandler<EventArgs> _onBenchStarted;
        private EventHandler<EventArgs> _onBenchStopped;
        private EventHandler<TestLogEventArgs> _testLogLineGenerated;
        private Task _testTask;
        private CpuBenchmarkTestResult _testResult;
        /// <summary>
        /// Gates the tick handler and makes Prepare refuse a new config. It is set at the end of
        /// Start and cleared on completion, crash, timeout or Stop.
        /// </summary>
        private bool _testStarted;
        /// <summary>
        /// Kept across runs so that Start reuses a process that is still running instead of
        /// launching a second one.
        /// </summary>
        private ProcessRunner _process;


        public CpuBenchmark(CollectorContext timeMaster, IRepositoryFactory sysInfo, ILocalizer translator, IGraphViewModel cpuLandaraShMem)
        {
            _sysInfo       = sysInfo;
            _translator = translator;

            // Result collection is driven by these refreshes, not by the monitor task.
            timeMaster.SensorsRefreshed += TimeMasterOnTick;

            _cpuLandaraSharedMemory = cpuLandaraShMem;
            _cpuLandaraSharedMemory.SetIndex(0);
        }


        /// <summary>
        /// The paths nest as temp folder, benchmark folder, DLL folder, executable, so the folder
        /// that CopyAndInstallPrerequisitesWorker extracts into is the one Start launches from.
        /// </summary>
        private static string BenchmarkTempFolder()
        {
            return Path.Combine(Path.GetTempPath(), StringResolver.ResolveString(-406586121));
        }

        private static string DllExtractionPath()
        {
            return Path.Combine(BenchmarkTempFolder(), StringResolver.ResolveString(-406586117));
        }

        private static string ExecutableExtractionPath()
        {
            return Path.Combine(DllExtractionPath(), StringResolver.ResolveString(-406586355));
        }

        //
        // Properties
        //

        /// <summary>
        ///     Checks if the prerequisites are met
        /// </summary>
        public string MissingDependency => string.Empty;

        /// <summary>
        ///     TestType
        /// </summary>
        public TestType TestType => TestType.CpuBenchmark;

        /// <summary>
        ///     Benchmark configuration
        /// </summary>
        public CpuBenchmarkConfig Config
        {
            get => _config;
            // Only Prepare assigns this, and the setter raises a change notification through
            // SetReference.
            private set => SetReference(ref _config, value, null, StringResolver.ResolveString(-406586343));
        }

        /// <summary>
        ///     Status of the current test
        /// </summary>
        public CpuBenchmarkTestResult TestResult
        {
            get => _testResult;
            // Prepare and the tick handler write _testResult directly, so replacing the result
            // there raises no notification through this setter.
            set => SetReference(ref _testResult, value, null, StringResolver.ResolveString(-406586326));
        }

        /// <summary>
        ///     Checks the benchmark process on each refresh and
        ///     collects its result once it has finished
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="customEvent"></param>
        private unsafe void TimeMasterOnTick(object sender, EmptyEventArgs2 customEvent)
        {
            // Skips refreshes before Start has finished and after the run has completed, crashed
            // or been stopped.
            if (!_testStarted)
            {
                return;
            }

            if (!_process.IsRunning())
            {
                // A result is read only for this exit code; any other exit falls through to the
                // crash check below.
                if (_process.GetExitCode() == 587)
                {
                    _cpuLandaraSharedMemory.ClearValues();

                    // A zero score, or a monitor task still waiting, prevents collection. If the
                    // task has already finished, the code falls through to a crash; otherwise the
                    // next refresh tries again.
                    if (_cpuLandaraSharedMemory.GetSecondValue().FourthValue != 0 && _testTask.IsCompleted)
                    {
                        _testStarted = false;

                        var hash = string.Empty;

                        // get C style string
                        var cDataStr = _cpuLandaraSharedMemory.GetSecondValue();

                        // The text length comes from FifthValue rather than from a terminator, so
                        // with FifthValue 64 exactly 64 bytes starting at Data are decoded as
                        // ASCII.
                        byte* p = &cDataStr.SmallBlockField.Data;
                        hash = Encoding.ASCII.GetString(p, (int) _cpuLandaraSharedMemory.GetSecondValue().FifthValue);

                        _testResult.Hash = hash;

                        _testResult.Score = (int) _cpuLandaraSharedMemory.GetSecondValue().FourthValue;

                        // Logs 1 as the thread count when Config.Threads is 0, matching Value6 in
                        // CreateSharedMemorySettings. The caption uses the configured set, which
                        // may be Auto, not the detected one.
                        TriggerTestLogMessage(TestLogLineType.Info, StringResolver.ResolveString(-406586309), StringResolver.ResolveString(-406586293),
                                                Config.Threads == 0 ? 1 : _sysInfo.GetSystemInfoProvider().GetThreadCount(),
                                                GetInstructionSetCaption(Config.InstructionSet), ValueFormatter.FormatHundredths(_testResult.Score));

                        _testResult.Status = TestStatus.BenchmarkDone;
                        return;
                    }
                }

                // The crash is declared only once the monitor task has ended, so a task that is
                // still waiting gets further refreshes.
                if (_testTask.IsCompleted)
                {
                    AbortDueToCrash();
                }
            }
        }

        /// <summary>
        /// Clearing the flag first stops later refreshes from reaching here again. It logs the same
        /// category and message as the timeout paths in Start.
        /// </summary>
        private void AbortDueToCrash()
        {
            _testStarted = false;
            _cts.Cancel();
            _testResult.Status = TestStatus.Crashed;

            TriggerTestLogMessage(TestLogLineType.Error, StringResolver.ResolveString(-406586309), StringResolver.ResolveString(-406586271), null);
        }

        /// <summary>
        /// Value4 carries the best set the hardware supports and Value7 the requested one. For
        /// example, Config.InstructionSet Avx on a system without memory support and without AVX2
        /// or AVX-512 gives Value4 = Sse and Value7 = 0.
        /// </summary>
        private LandaraRunOptions CreateSharedMemorySettings()
        {
            var instructionSet = GetBenchmarkInstructionSet();

            LandaraRunOptions data = new()
            {
                Value0            = 1,
                Value1            = 0,
                Value2            = (ulong) _sysInfo.GetSystemInfoProvider().GetSensorCount(),
                Value3            = (ulong) _sysInfo.GetSystemInfoProvider().GetThreadCount(),
                Value4            = (ulong) instructionSet,
                Value5            = _sysInfo.GetSystemInfoProvider().IsMemorySupported() ? (ulong)1 : (ulong)0,
                Value6            = (Config.Threads == 0) ? (ulong)1  : (ulong)0,
            };

            if (Config.InstructionSet == CpuLandaraInstructionSet.Avx && !_sysInfo.GetSystemInfoProvider().IsMemorySupported())
            {
                data.Value7 = 0;
            }
            else
            {
                data.Value7 = (ulong) Config.InstructionSet;
            }

            return data;
        }

        /// <summary>
        /// Benchmark started/ready for measuring event
        /// </summary>
        public event EventHandler<EventArgs> OnBenchStarted
        {
            // Lock-free add: it reads the current list, builds a combined one and publishes it
            // with CompareExchange only if the field still holds what was read. If another thread
            // stored a different list, the loop repeats with that list.
            add
            {
                var prevHandler = _onBenchStarted;
                EventHandler<EventArgs> newHandler;

                do
                {
                    newHandler = prevHandler;

                    var newEventHandler = (EventHandler<EventArgs>) Delegate.Combine(newHandler, value);

                    prevHandler = Interlocked.CompareExchange(ref _onBenchStarted, newEventHandler, newHandler);
                } while (!ReferenceEquals(prevHandler, newHandler));
            }
            // Same compare-and-swap loop with Delegate.Remove; removing a handler that is not
            // subscribed leaves the list unchanged.
            remove
            {
                var prevHandler = _onBenchStarted;
                EventHandler<EventArgs> newHandler;

                do
                {
                    newHandler = prevHandler;

                    var newEventHandler = (EventHandler<EventArgs>) Delegate.Remove(newHandler, value);

                    prevHandler = Interlocked.CompareExchange(ref _onBenchStarted, newEventHandler, newHandler);
                } while (!ReferenceEquals(prevHandler, newHandler));
            }
        }

        /// <summary>
        /// Benchmark stopped event
        /// </summary>
        public event EventHandler<EventArgs> OnBenchStopped
        {
            // Same compare-and-swap pattern as OnBenchStarted, guarding _onBenchStopped.
            add
            {
                var prevHandler = _onBenchStopped;
                EventHandler<EventArgs> newHandler;

                do
                {
                    newHandler = prevHandler;

                    var newEventHandler = (EventHandler<EventArgs>) Delegate.Combine(newHandler, value);

                    prevHandler = Interlocked.CompareExchange(ref _onBenchStopped, newEventHandler, newHandler);
                } while (!ReferenceEquals(prevHandler, newHandler));
            }
            remove
            {
                var prevHandler = _onBenchStopped;
                EventHandler<EventArgs> newHandler;

                do
                {
                    newHandler = prevHandler;

                    var newEventHandler = (EventHandler<EventArgs>) Delegate.Remove(newHandler, value);

                    prevHandler = Interlocked.CompareExchange(ref _onBenchStopped, newEventHandler, newHandler);
                } while (!ReferenceEquals(prevHandler, newHandler));
            }
        }

        /// <summary>
        /// Same compare-and-swap accessors; TriggerTestLogMessage is the only place that raises
        /// this event.
        /// </summary>
        public event EventHandler<TestLogEventArgs> TestLogLineGenerated
        {
            add
            {
                var prevHandler = _testLogLineGenerated;
                EventHandler<TestLogEventArgs> newHandler;

                do
                {
                    newHandler = prevHandler;

                    var newEventHandler = (EventHandler<TestLogEventArgs>) Delegate.Combine(newHandler, value);

                    prevHandler = Interlocked.CompareExchange(ref _testLogLineGenerated, newEventHandler, newHandler);
                } while (!ReferenceEquals(prevHandler, newHandler));
            }
            remove
            {
                var prevHandler = _testLogLineGenerated;
                EventHandler<TestLogEventArgs> newHandler;

                do
                {
                    newHandler = prevHandler;

                    var newEventHandler = (EventHandler<TestLogEventArgs>) Delegate.Remove(newHandler, value);

                    prevHandler = Interlocked.CompareExchange(ref _testLogLineGenerated, newEventHandler, newHandler);
                } while (!ReferenceEquals(prevHandler, newHandler));
            }
        }

        private void TriggerTestLogMessage(TestLogLineType lineType, string category, string message, params object[] additionalParams)
        {
            // Reading the field once into a local means a concurrent unsubscribe between the null
            // check and Invoke cannot leave a null delegate to call.
            var newEventHandler = _testLogLineGenerated;

            if (newEventHandler == null)
            {
                return;
            }

            var eventArgs = new TestLogEventArgs
                            {
                                Type = lineType
                            };

            eventArgs.SetMessage(category);
            eventArgs.SetDetails(message);
            // Callers that pass a literal null get a null array here rather than an array holding
            // one null, because of how params binds.
            eventArgs.SetArguments(additionalParams);
            
            newEventHandler.Invoke(this, eventArgs);
        }

        // Implementation
        /// <summary>
        ///     Ensures that the benchmark files are extracted to the temporary folder.
        /// </summary>
        public static async Task CopyAndInstallPrerequisites()
        {
            await CopyAndInstallPrerequisitesWorker();
        }

        private static async Task CopyAndInstallPrerequisitesWorker()
        {
            // Runs on the calling thread before extraction, and does nothing if the folder already
            // exists.
            Directory.CreateDirectory(DllExtractionPath());

            // Extraction runs on a thread-pool thread, so the awaiting caller is not blocked while
            // the archive is unpacked.
            await Task.Run(() =>
            {
                ArchiveHelper.ExtractSevenZipIfChanged(EmbeddedResourceHelper.LoadEmbeddedResource(StringResolver.ResolveString(-406586181)),
                                                       DllExtractionPath());
            });
        }

        /// <summary>
        ///     Prepares a new result for the given configuration.
        /// </summary>
        public TestResult Prepare(Placeholder testConfig)
        {
            // Returns null while a run is active or when the config is of another type, so callers
            // must check for null.
            if (_testStarted)
            {
                return null;
            }

            if (testConfig is not CpuBenchmarkConfig cpuBenchConfig)
            {
                return null;
            }

            Config = cpuBenchConfig;

            // Start sets the status on this object and CreateSharedMemorySettings reads Config, so
            // Prepare must succeed before Start.
            _testResult = new CpuBenchmarkTestResult();
            _testResult.Init(_config);
            _testResult.Score = 0;

            // A monitor task left from a previous run notices this cancellation within one 100 ms
            // slice of WaitMonitorTask.
            if (_testTask != null && _testTask.Status == TaskStatus.Running)
            {
                _cts.Cancel();
            }

            return _testResult;
        }

        /// <summary>
        /// Precedence is AVX-512, then AVX2, then Sse when memory support is missing, else Avx. For
        /// example, a CPU with AVX2 but no AVX-512 gets Avx2 whatever IsMemorySupported returns.
        /// </summary>
        private CpuLandaraInstructionSet GetBenchmarkInstructionSet()
        {
            if (_sysInfo.GetSystemInfoProvider().SupportsAvx512())
            {
                return CpuLandaraInstructionSet.Avx512;
            }

            if (_sysInfo.GetSystemInfoProvider().SupportsAvx2())
            {
                return CpuLandaraInstructionSet.Avx2;
            }

            if (!_sysInfo.GetSystemInfoProvider().IsMemorySupported())
            {
                return CpuLandaraInstructionSet.Sse;
            }

            return CpuLandaraInstructionSet.Avx;
        }

        /// <summary>
        /// An unlisted value throws ArgumentOutOfRangeException, and from the tick handler that
        /// exception would escape the refresh event.
        /// </summary>
        private string GetInstructionSetCaption(CpuLandaraInstructionSet instructionSet)
        {
            switch (instructionSet)
            {
                case CpuLandaraInstructionSet.Sse:
                    return _translator[StringResolver.ResolveString(-406585959)];
                case CpuLandaraInstructionSet.Avx:
                    return _translator[StringResolver.ResolveString(-406585913)];
                case CpuLandaraInstructionSet.Avx2:
                    return _translator[StringResolver.ResolveString(-406585883)];
                case CpuLandaraInstructionSet.Avx512:
                    return _translator[StringResolver.ResolveString(-406586112)];
                case CpuLandaraInstructionSet.Auto:
                    return _translator[StringResolver.ResolveString(-406586067)];
                default:
                    throw new ArgumentOutOfRangeException(StringResolver.ResolveString(-406586040), instructionSet, null);
            }
        }

        /// <summary>
        /// Launches the monitoring task and the benchmark process
        /// </summary>
        public void Start(bool isStabilityCertificate)
        {
            // The options are written before the monitor task and the process are started.
            _cpuLandaraSharedMemory.SetFirstValue(CreateSharedMemorySettings());

            _cts    = new CancellationTokenSource();
            _ct     = _cts.Token;
            // The lambda captures this local, so a later Start that replaces _ct does not change
            // the token this task watches.
            var ct  = _ct;
            _testTask = Task.Run(() =>
            {
                // 10000 ms means 100 polls of 100 ms. A timeout stops the process, marks the
                // result crashed and logs the same error as AbortDueToCrash.
                var signaled            = WaitMonitorTask(Barrier, 10000, ct);
                if (signaled == MonitorTaskWaitStatus.CancellationRequested) { return; }
                if (signaled == MonitorTaskWaitStatus.Timeout)
                {
                    _process.Stop();
                    _testStarted = false;
                    _testResult.Status = TestStatus.Crashed;

                    TriggerTestLogMessage(TestLogLineType.Error, StringResolver.ResolveString(-406586309), StringResolver.ResolveString(-406586271), null);

                    return;
                }

                // Raised on the thread-pool thread running this task, not on the thread that
                // called Start.
                _onBenchStarted?.Invoke(this, new EventArgs());

                // The second wait allows 20000 ms, or 200 polls, for the end signal.
                signaled                = WaitMonitorTask(Barrier, 20000, ct);
                if (signaled == MonitorTaskWaitStatus.CancellationRequested) { return; }
                if (signaled == MonitorTaskWaitStatus.Timeout)
                {
                    _process.Stop();
                    _testStarted = false;
                    _testResult.Status = TestStatus.Crashed;

                    TriggerTestLogMessage(TestLogLineType.Error, StringResolver.ResolveString(-406586309), StringResolver.ResolveString(-406586271), null);

                    return;
                }

                // Only signals the end of the run; the score is collected later by the tick
                // handler once the process has exited.
                _onBenchStopped?.Invoke(this, new EventArgs());
            });

            // The waiting task is already running before the process launches. A signal set before
            // a wait begins stays set on the auto-reset handle until a wait consumes it.
            if (_process == null || !_process.IsRunning())
            {
                _process = new ProcessRunner(ExecutableExtractionPath(), StringResolver.ResolveString(-406586247), true, false);
                _process.Start(ProcessPriorityClass.Normal);
            }

            // Set last, so refreshes arriving during launch are ignored.
            _testStarted = true;
            _testResult.Status = TestStatus.Running;
        }

        /// <summary>
        /// Stops work/waiting associated to the task and sets the cancellation token
        /// </summary>
        public Task Stop()
        {
            _cts.Cancel();
            // A Crashed status is kept rather than overwritten by Stopped.
            if (_testResult.Status != TestStatus.Crashed)
            {
                _testResult.Status = TestStatus.Stopped;
            }
            _testStarted       = false;

            // The stop is logged only when a running process was actually ended.
            if (_process != null && _process.IsRunning())
            {
                _process.Stop();
                TriggerTestLogMessage(TestLogLineType.Info, StringResolver.ResolveString(-406586309), StringResolver.ResolveString(-406585983), null);
            }

            // All the work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        private enum MonitorTaskWaitStatus
        {
            SignalReceived,
            Timeout,
            CancellationRequested
        }

        /// <summary>
        /// Waits in 100 ms slices so cancellation is noticed between slices. For example, 10000
        /// gives 100 passes. Cancellation is checked even after a slice that received the signal,
        /// so cancellation wins over a signal arriving in the same slice. A threshold below 100
        /// gives zero passes and returns Timeout without waiting.
        /// </summary>
        private MonitorTaskWaitStatus WaitMonitorTask(EventWaitHandle barrier, int timeoutThreshold, CancellationToken ct)
        {
            var passCount = timeoutThreshold/100 /*intervals of 100 to make cancelling possible*/;
            var waitFlag = false;

            while(!waitFlag && passCount > 0)
            {
                // A successful wait consumes the signal, because the handle resets automatically.
                waitFlag = barrier.WaitOne(100);
                passCount--;

                if (ct.IsCancellationRequested)
                {
                    return MonitorTaskWaitStatus.CancellationRequested;
                }
            }

            if(!waitFlag)
            {
                return MonitorTaskWaitStatus.Timeout;
            }

            return MonitorTaskWaitStatus.SignalReceived;
        }
    }
}
