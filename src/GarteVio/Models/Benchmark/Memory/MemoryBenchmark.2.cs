/*
 * Runs an external memory benchmark process and turns its outcome into a test result. Prepare
 * stores the config and creates a fresh result. Start writes an init record into shared memory,
 * starts a background task that waits on a named global event for a start signal and then a stop
 * signal, and launches the executable that CopyAndInstallPrerequisites extracted. The result is
 * collected by HandleTimeEvent on each sensor refresh: once the process has exited, it reads the
 * score and hash from shared memory. Stop, the monitor task and the refresh handler all read and
 * write _benchmarkRunning, the token source and the result status.
 */
namespace GarteVio.Models.Benchmark.Memory
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Data.Tests;
    using Data.Tests.MemoryBench;
    using Models.Tests;

    public class MemoryBenchmark : NotifyPropertyChangedBase, IMemoryBenchTest, ITest, INotifyPropertyChanged, IBenchmarkTest2
    {
        private readonly CollectorContext _timeMaster;
        private readonly IRepositoryFactory _sysInfo;
        private readonly ILocalizer _translator;
        private IMetricReporter _memoryShMem;
        /// <summary>
        /// Set by Start and cleared by Stop, by the monitor task on timeout, and by HandleTimeEvent
        /// on success or crash; Prepare refuses a new config while it is set.
        /// </summary>
        private bool _benchmarkRunning;
        private MemoryBenchmarkConfig _config;
        private MemoryBenchmarkTestResult _testResult;
        private Task _timeoutTask;
        private CancellationToken _token;
        /// <summary>
        /// Replaced on every Start; cancelling it ends the monitor task's waits, whether from Stop,
        /// from HandleTimeEvent or from Prepare for a task left over from an earlier run.
        /// </summary>
        private CancellationTokenSource _tokenSource;
        private ProcessRunner _childProcess;
        private EventHandler<TestLogEventArgs> m_TestLogLineGenerated;
        private EventHandler<EventArgs> m_OnBenchStarted;
        private EventHandler<EventArgs> m_OnBenchStopped;

        /// <summary>
        /// Auto-reset named event in the Global namespace, shared with the benchmark process; each
        /// Set releases exactly one WaitOne, so the monitor task sees the start and stop signals as
        /// two separate wakeups. Being static, it is the same handle for every instance in this
        /// process.
        /// </summary>
        private static readonly EventWaitHandle _memoryBenchEventWaitHandle =
            new EventWaitHandle(false, EventResetMode.AutoReset, "Global\\LANDARA_MEMORY");

        /// <summary>
        ///     Creates a new instance of MemoryBenchmark
        /// </summary>
        /// <param name="timeMaster">Source of the periodic refresh events used to check the benchmark process</param>
        /// <param name="sysInfo">Service providing information about the system memory</param>
        /// <param name="translator">Translator service for localization</param>
        /// <param name="memoryShMem">Shared memory reader</param>
        public MemoryBenchmark(CollectorContext timeMaster,
            IRepositoryFactory sysInfo,
            ILocalizer translator,
            IMetricReporter memoryShMem)
        {
            _timeMaster = timeMaster;
            _sysInfo = sysInfo;
            _translator = translator;
            _memoryShMem = memoryShMem;
            // Each refresh tick calls HandleTimeEvent, which returns at once unless a run is in
            // progress.
            _timeMaster.SensorsRefreshed += HandleTimeEvent;
        }

        /// <summary>
        /// Root working folder under the user's temp path; MemoryBenchFolder and
        /// MemoryTmpBenchFolder nest below it in that order.
        /// </summary>
        private static string MemoryLoaderFolder()
        {
            return Path.Combine(Path.GetTempPath(), "LANDARA");
        }

        private static string MemoryBenchFolder()
        {
            return Path.Combine(MemoryLoaderFolder(), "MemoryBench");
        }

        private static string MemoryTmpBenchFolder()
        {
            return Path.Combine(MemoryBenchFolder(), "Temp");
        }

        #region ITest implementation

        public TestType TestType => TestType.MemoryBenchmark;
        public string MissingDependency => string.Empty;

        public MemoryBenchmarkConfig Config
        {
            get => _config;
            private set => SetReference(ref _config, value, null, nameof(Config));
        }

        public MemoryBenchmarkTestResult TestResult
        {
            get => _testResult;
            set => SetReference(ref _testResult, value, null, nameof(TestResult));
        }

        private RegisterBlock7 GetShmemInitObject()
        {
            // Word3 carries physical memory in MiB and Word5 is 1024 divided by it in integer
            // arithmetic, e.g. 512 MiB gives 2 while 16384 MiB gives 0. Word7 passes the selected
            // benchmark type, so Prepare must have set the config before Start calls this.
            return new RegisterBlock7 { Word1 = 1, Word2 = 0, Word5 = (ulong)(1024 / _sysInfo.GetLicenseRepository().GetPhysicalMemoryMiB()), Word3 = (ulong)_sysInfo.GetLicenseRepository().GetPhysicalMemoryMiB(), Word6 = 0, Word7 = (ulong)_config.BenchmarkType };
        }

        public static async Task CopyAndInstallPrerequisites()
        {
            await CreateDirectoryAndExtract();
        }

        private static async Task CreateDirectoryAndExtract()
        {
            Directory.CreateDirectory(MemoryBenchFolder());
            // The folder is created first because extraction writes into it; the extraction itself
            // runs on a thread-pool thread and is awaited.
            await Task.Run(() =>
            {
                ArchiveHelper.ExtractSevenZipIfChanged(EmbeddedResourceHelper.LoadEmbeddedResource("MemoryBench.7z"), MemoryBenchFolder());
            });
        }

        public TestResult Prepare(Placeholder testConfig)
        {
            // Returns null rather than throwing, both while a run is in progress and when the
            // config is not a MemoryBenchmarkConfig.
            if (_benchmarkRunning)
            {
                return null;
            }
            if (!(testConfig is MemoryBenchmarkConfig memConfig))
            {
                return null;
            }
            Config = memConfig;
            // The backing field is assigned directly, so unlike Config the TestResult setter is
            // not invoked here.
            _testResult = new MemoryBenchmarkTestResult();
            _testResult.Init(_config);
            // A monitor task still waiting from an earlier Start is cancelled so it cannot later
            // mark this new result as crashed.
            if (_timeoutTask != null && _timeoutTask.Status == TaskStatus.Running)
            {
                _tokenSource.Cancel();
            }
            return _testResult;
        }

        public void Start(bool isStabilityCertificate)
        {
            // Written before the process is launched below, so the record is in place from the
            // process's first moment.
            _memoryShMem.SetFirstValue(GetShmemInitObject());
            _tokenSource = new CancellationTokenSource();
            _token = _tokenSource.Token;
            // Captured in a local so the monitor task keeps this run's token even if a later Start
            // replaces _token.
            var token = _token;

            _timeoutTask = Task.Run(() =>
            {
                // First wait: up to 10000 ms, polled as 100 slices of 100 ms, for the benchmark to
                // signal the global event.
                var benchmarkMainInterval = MonitorTaskState(_memoryBenchEventWaitHandle, 10000, token);
                switch (benchmarkMainInterval)
                {
                    case MonitorTaskWaitStatus.CancellationRequested:
                        return;
                    case MonitorTaskWaitStatus.Timeout:
                        // treat as crash
                        _childProcess.Stop();
                        _benchmarkRunning = false;
                        _testResult.Status = TestStatus.Crashed;
                        OnTestLogLineGenerated(TestLogLineType.Error, "MemoryBench", "test-control-crashed", null);
                        return;
                }
                m_OnBenchStarted?.Invoke(this, EventArgs.Empty);
                // Second wait: up to 20000 ms for the next signal; the event auto-resets, so the
                // first signal was consumed above and this needs a fresh Set.
                var benchmarkRunningInterval = MonitorTaskState(_memoryBenchEventWaitHandle, 20000, token);
                switch (benchmarkRunningInterval)
                {
                    case MonitorTaskWaitStatus.CancellationRequested:
                        return;
                    case MonitorTaskWaitStatus.Timeout:
                        // treat as crash
                        _childProcess.Stop();
                        _benchmarkRunning = false;
                        _testResult.Status = TestStatus.Crashed;
                        OnTestLogLineGenerated(TestLogLineType.Error, "MemoryBench", "test-control-crashed", null);
                        return;
                }
                // Reached only when both signals arrived before their deadlines and no
                // cancellation came.
                m_OnBenchStopped?.Invoke(this, EventArgs.Empty);
            });

            _childProcess = new ProcessRunner(Path.Combine(MemoryBenchFolder(), "MemoryBench.exe"), "MemoryBench.exe", true, false);
            _childProcess.Start(ProcessPriorityClass.Normal);
            _benchmarkRunning = true;
            _testResult.Status = TestStatus.Running;
        }

        public Task Stop()
        {
            // Requires Start to have created _tokenSource; a pending monitor wait notices the
            // cancellation within one 100 ms slice.
            _tokenSource.Cancel();
            // A Crashed status already set by the monitor task or the refresh handler is kept
            // rather than overwritten.
            if (_testResult.Status != TestStatus.Crashed)
            {
                _testResult.Status = TestStatus.Stopped;
            }
            _benchmarkRunning = false;
            // The stopped-by-user line is logged only when the process was still running at this
            // point.
            if (_childProcess != null && _childProcess.IsRunning())
            {
                _childProcess.Stop();
                OnTestLogLineGenerated(TestLogLineType.Info, "common", "test-control-stopped-by-user", null);
            }
            return Task.CompletedTask;
        }

        #endregion

        private unsafe void HandleTimeEvent(object sender, EmptyEventArgs2 e)
        {
            if (!_benchmarkRunning)
            {
                return;
            }

            // Nothing to do while the process runs; all work happens on the first tick after it
            // has exited.
            if (!_childProcess.IsRunning())
            {
                // Results are read only for exit code 587; any other exit code falls through to
                // the crash checks below.
                if (_childProcess.GetExitCode() == 587)
                {
                    _memoryShMem.ClearValues();
                    // A result counts only when Value3, used as the score, is nonzero and the
                    // monitor task has already finished; otherwise this tick falls through to the
                    // crash checks.
                    if (_memoryShMem.GetSecondValue().Value3 != 0 && _timeoutTask.IsCompleted)
                    {
                        _benchmarkRunning = false;

                        string hash = string.Empty;
                        MetricSnapshot memObj = _memoryShMem.GetSecondValue();
                        // The hash is an inline fixed buffer inside the snapshot copy;
                        // Value4 gives how many ASCII bytes to read from it.
                        byte* str = memObj.Data;
                        hash = Encoding.ASCII.GetString(str, (int)_memoryShMem.GetSecondValue().Value4);

                        _testResult.Hash = hash;
                        _testResult.Score = (int)_memoryShMem.GetSecondValue().Value3;
                        // Logs the localized benchmark type name together with the score passed
                        // through FormatHundredths.
                        OnTestLogLineGenerated(TestLogLineType.Info, "common", "test-control-score", new object[] { _translator[MemoryBenchmarkTypeExtensions.GetDisplayName(_config.BenchmarkType)], ValueFormatter.FormatHundredths(_testResult.Score) });
                        _testResult.Status = TestStatus.BenchmarkDone;
                        return;
                    }
                }
                // While the monitor task is still waiting, this tick returns and a later tick or
                // the monitor's own timeout decides the outcome.
                if (!_timeoutTask.IsCompleted)
                {
                    return;
                }
                // The process exited with no usable result, so the monitor wait is cancelled and a
                // crash is reported.
                _tokenSource.Cancel();
                _benchmarkRunning = false;
                _testResult.Status = TestStatus.Crashed;
                OnTestLogLineGenerated(TestLogLineType.Error, "common", "test-control-crashed", null);
            }
        }

        /// <summary>
        /// Polls the event in 100 ms slices so cancellation is seen between slices. The slice count
        /// is timeoutInMilliseconds / 100 in integer division: 10000 gives 100 slices, and anything
        /// under 100 gives none, so Timeout is returned without waiting.
        /// </summary>
        private MonitorTaskWaitStatus MonitorTaskState(EventWaitHandle ev, int timeoutInMilliseconds, CancellationToken token)
        {
            var checkCount = timeoutInMilliseconds / 100;
            var success = false;
            while (!success && checkCount > 0)
            {
                success = ev.WaitOne(100);

                // Checked after every wait, including a successful one, so cancellation wins over
                // a signal arriving in the same slice.
                if (token.IsCancellationRequested)
                {
                    return MonitorTaskWaitStatus.CancellationRequested;
                }
                checkCount--;
            }

            if (!success)
            {
                return MonitorTaskWaitStatus.Timeout;
            }

            return MonitorTaskWaitStatus.SignalReceived;
        }

        #region Events

        /// <summary>
        /// Lock-free add and remove: the new delegate list is built from a snapshot and published
        /// with CompareExchange, retrying until no other thread changed the field in between.
        /// OnBenchStarted and OnBenchStopped below use the same pattern.
        /// </summary>
        public event EventHandler<TestLogEventArgs> TestLogLineGenerated
        {
            add
            {
                var handler = m_TestLogLineGenerated;
                EventHandler<TestLogEventArgs> curHandler;
                do
                {
                    curHandler = handler;
                    var newHandler = (EventHandler<TestLogEventArgs>)Delegate.Combine(curHandler, value);
                    handler = Interlocked.CompareExchange(ref m_TestLogLineGenerated, newHandler, curHandler);
                } while (handler != curHandler);
            }
            remove
            {
                var handler = m_TestLogLineGenerated;
                EventHandler<TestLogEventArgs> curHandler;
                do
                {
                    curHandler = handler;
                    var newHandler = (EventHandler<TestLogEventArgs>)Delegate.Remove(curHandler, value);
                    handler = Interlocked.CompareExchange(ref m_TestLogLineGenerated, newHandler, curHandler);
                } while (handler != curHandler);
            }
        }

        private void OnTestLogLineGenerated(TestLogLineType type, string context, string message, object[] arguments)
        {
            // Read once into a local so a concurrent remove between the null check and Invoke
            // cannot leave a null delegate to call.
            var handler = m_TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }
            var args = new TestLogEventArgs() { Type = type };
            // The context goes to SetMessage and the message key to SetDetails.
            args.SetMessage(context);
            args.SetDetails(message);
            args.SetArguments(arguments);
            handler.Invoke(this, args);
        }

        public event EventHandler<EventArgs> OnBenchStarted
        {
            add
            {
                var handler = m_OnBenchStarted;
                EventHandler<EventArgs> curHandler;
                do
                {
                    curHandler = handler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Combine(curHandler, value);
                    handler = Interlocked.CompareExchange(ref m_OnBenchStarted, newHandler, curHandler);
                } while (handler != curHandler);
            }
            remove
            {
                var handler = m_OnBenchStarted;
                EventHandler<EventArgs> curHandler;
                do
                {
                    curHandler = handler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Remove(curHandler, value);
                    handler = Interlocked.CompareExchange(ref m_OnBenchStarted, newHandler, curHandler);
                } while (handler != curHandler);
            }
        }

        public event EventHandler<EventArgs> OnBenchStopped
        {
            add
            {
                var handler = m_OnBenchStopped;
                EventHandler<EventArgs> curHandler;
                do
                {
                    curHandler = handler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Combine(curHandler, value);
                    handler = Interlocked.CompareExchange(ref m_OnBenchStopped, newHandler, curHandler);
                } while (handler != curHandler);
            }
            remove
            {
                var handler = m_OnBenchStopped;
                EventHandler<EventArgs> curHandler;
                do
                {
                    curHandler = handler;
                    var newHandler = (EventHandler<EventArgs>)Delegate.Remove(curHandler, value);
                    handler = Interlocked.CompareExchange(ref m_OnBenchStopped, newHandler, curHandler);
                } while (handler != curHandler);
            }
        }

        #endregion

        /// <summary>
        /// Outcome of MonitorTaskState; the monitor task returns on Timeout or
        /// CancellationRequested and continues only on SignalReceived.
        /// </summary>
        private enum MonitorTaskWaitStatus
        {
            SignalReceived,
            Timeout,
            CancellationRequested
        }
    }
}
