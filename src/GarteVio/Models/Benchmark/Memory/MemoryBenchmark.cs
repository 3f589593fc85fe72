/*
 * Runs a memory benchmark as an external child process and turns its outcome into a test result.
 * Prepare stores the config and creates a fresh result. Start writes initial counters to shared
 * memory, launches a background Monitor task that waits on a named system-wide event, and then
 * starts the extracted executable. Monitor expects that event twice, within 10 and then 20
 * seconds, raising OnBenchStarted and OnBenchStopped, and marks the run crashed on a timeout.
 * Progress ticks from the event host call OnTimeAtLastResetChanged, which reads the score and hash
 * from shared memory once the child has exited and the monitor has finished.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Models.Tests;

namespace GarteVio.Models.Benchmark.Memory
{
	public class MemoryBenchmark : ViewModelBase, IMemoryBenchmarkViewModel2, ITestRunner, INotifyPropertyChanged, IBenchmarkEvents {
		private readonly IEventSubscriptionHost mTimeMaster;
		private readonly ITestContext mSysInfo;
		private readonly ILocalizationService mTranslator;
		private bool mIsRunning;
		private readonly ISharedMemory mStabilityShMem;
		private MemoryBenchmarkConfig mConfig;
		private MemoryBenchmarkTestResult mTestResult;
		private Task mRunningTask;
		private CancellationToken mCancellationToken;
		private CancellationTokenSource mCancellationTokenSource;
		private ExternalProcess mChildProcess;
		/// <summary>
		/// Named AutoReset event shared with the child process, so each signal releases exactly one
		/// WaitOne; Monitor consumes two signals in sequence.
		/// </summary>
		private static readonly EventWaitHandle StabilityTestSuccessEvent = new EventWaitHandle(false, EventResetMode.AutoReset, ResourceStrings.GetString(1375899687));

		/// <summary>
		/// Raised when a new log line is generated.
		/// </summary>
		public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

		/// <summary>
		/// Raised when the benchmark started.
		/// </summary>
		public event EventHandler<EventArgs> OnBenchStarted;

		/// <summary>
		/// Raised when the benchmark stopped.
		/// </summary>
		public event EventHandler<EventArgs> OnBenchStopped;

		/// <summary>
		/// Returns the test the class handles.
		/// </summary>
		public TestType TestType => TestType.MemoryBenchmark;
		/// <summary>
		/// Always empty, so this runner never reports a missing dependency.
		/// </summary>
		public string MissingDependency => string.Empty;

		public MemoryBenchmarkConfig Config {
			get { return mConfig; }
			private set { SetProperty(ref mConfig, value); }
		}

		public MemoryBenchmarkTestResult TestResult {
			get { return mTestResult; }
			set { SetProperty(ref mTestResult, value); }
		}

		/// <param name="timeMaster"></param>
		/// <param name="sysInfo"></param>
		/// <param name="translator"></param>
		/// <param name="memoryShMem"></param>
		public MemoryBenchmark(IEventSubscriptionHost timeMaster, ITestContext sysInfo, ILocalizationService translator, ISharedMemory memoryShMem) {
			mTimeMaster = timeMaster;
			mSysInfo = sysInfo;
			mTranslator = translator;
			mStabilityShMem = memoryShMem;
			// From here on, every progress tick from the host polls the child state, for the
			// lifetime of this object.
			mTimeMaster.AddProgressHandler(OnTimeAtLastResetChanged);
		}

		private MemoryCounters PrepareSharedMemory() {
			// With 4 GB per slot, Counter5 becomes 1024 / 4 = 256 and Counter3 becomes 4; Counter7
			// carries the benchmark type as its integer value.
			var stabilityShMem = new MemoryCounters {
				Counter1 = 1,
				Counter2 = 0,
				Counter5 = (ulong) (1024 / mSysInfo.GetTestOptions().GetGbPerSlot()),
				Counter3 = (ulong) mSysInfo.GetTestOptions().GetGbPerSlot(),
				Counter6 = 0,
				Counter7 = (ulong) (int) Config.BenchmarkType
			};
			return stabilityShMem;
		}
		private static string CopyMemoryBenchDir() {
			// The paths nest as temp/landara_mem/test_mem/landara_mem.exe, and the last one is the
			// executable that Start launches.
			return Path.Combine(Path.GetTempPath(), "landara_mem");
		}
		private static string CopyMemoryBenchCopyDir() {
			return Path.Combine(CopyMemoryBenchDir(), "test_mem");
		}
		private static string CopyMemoryBenchExeCopy() {
			return Path.Combine(CopyMemoryBenchCopyDir(), "landara_mem.exe");
		}
		async public static Task CopyAndInstallPrerequisites() {
			await PrepareWorkDirectory();
		}
		private static async Task PrepareWorkDirectory() {
			// CreateDirectory also creates the missing parent directory and does nothing if the
			// folder already exists, so repeated calls are harmless.
			Directory.CreateDirectory(CopyMemoryBenchCopyDir());
			// Extraction runs on the thread pool, so the awaiting caller's thread is not blocked
			// while the embedded archive unpacks.
			await Task.Run(() => ArchiveExtractor.Extract7ZipArchive(EmbeddedResources.LoadEmbeddedResource(ResourceStrings.GetString(1375899698)), CopyMemoryBenchCopyDir()));
		}
		/// <summary>
		/// Prepare for start
		/// </summary>
		/// <param name="testConfig"></param>
		public TestResult Prepare(ITestConfig testConfig) {
			// Returns null both while a run is active and when the config is not a
			// MemoryBenchmarkConfig, so callers must check for null.
			if (mIsRunning) {
				return null;
			}
			var config = testConfig as MemoryBenchmarkConfig;
			if (config == null) {
				return null;
			}
			Config = config;
			// Assigns the field directly, bypassing the TestResult setter, before Init fills the
			// new result from the config.
			mTestResult = new MemoryBenchmarkTestResult();
			TestResult.Init(Config);

			// Cancels a monitor task that is still running from an earlier start.
			if (mRunningTask != null && mRunningTask.Status == TaskStatus.Running) {
				mCancellationTokenSource.Cancel();
			}
			return TestResult;
		}
		/// <summary>
		/// Start the stability test.
		/// </summary>
		/// <param name="isStabilityCertificate"></param>
		public void Start(bool isStabilityCertificate) {
			// The counters are written before the child process is created, so they are in place
			// when it starts.
			mStabilityShMem.Write(PrepareSharedMemory());

			mCancellationTokenSource = new CancellationTokenSource();
			mCancellationToken = mCancellationTokenSource.Token;
			// The token is copied into a local, so the task keeps this run's token even if a later
			// Start replaces the field.
			var monitorToken = mCancellationToken;
			// The monitor's first 10-second window starts before the child process is even
			// created.
			mRunningTask = Task.Run(() => Monitor(monitorToken));

			mChildProcess = new ExternalProcess(CopyMemoryBenchExeCopy(), ResourceStrings.GetString(1375900456), true, false);
			mChildProcess.SetProcessPriority(ProcessPriorityClass.Normal);
			mIsRunning = true;
			TestResult.Status = TestStatus.Running;
		}
		/// <summary>
		/// Stop the stability test.
		/// </summary>
		public Task Stop() {
			// Start must have run first; before that the token source is null.
			mCancellationTokenSource.Cancel();
			TestResult.Status = TestStatus.Stopped;
			mIsRunning = false;
			if (mChildProcess != null && mChildProcess.IsRunning()) {
				mChildProcess.StopProcess();
				RaiseOnLogLineGenerated(TestLogLineType.Info, ResourceStrings.GetString(1375899759), ResourceStrings.GetString(1375900496), null);
			}
			return Task.CompletedTask;
		}
		/// <summary>
		/// Marked unsafe because the hash is read through a byte pointer into the shared-memory
		/// data.
		/// </summary>
		private unsafe void OnTimeAtLastResetChanged(object sender, EmptyEventArgs e) {
			if (!mIsRunning) {
				return;
			}
			if (!mChildProcess.IsRunning()) {
				// Success requires exit code 587, a non-zero Slot3 and a finished monitor task;
				// anything else falls through to the crash check below.
				if (mChildProcess.GetExitCode() == 587) {
					mStabilityShMem.ReadUpdate();
					if (mStabilityShMem.GetData().Slot3 != 0 && mRunningTask.IsCompleted) {
						mIsRunning = false;
						var hash = string.Empty;
						var data = mStabilityShMem.GetData();
						// The hash is read as Slot4 ASCII bytes, starting at Tail.FirstByte of the
						// local copy held in data.
						byte* hashResultPtr = &data.Tail.FirstByte;
						hash = System.Text.Encoding.ASCII.GetString(hashResultPtr, (int) mStabilityShMem.GetData().Slot4);
						TestResult.Hash = hash;
						TestResult.Score = (int) mStabilityShMem.GetData().Slot3;
						RaiseOnLogLineGenerated(TestLogLineType.Info, ResourceStrings.GetString(1375899759), ResourceStrings.GetString(1375899778), new object[] { mTranslator[MemoryBenchmarkTypeExtensions.ToDisplayName(Config.BenchmarkType)], ValueFormatter.FormatCents(TestResult.Score) });
						TestResult.Status = TestStatus.BenchmarkDone;
						return;
					}
				}
				// If the child has exited but the monitor is still waiting, nothing happens yet; a
				// later tick or the monitor's own timeout decides the outcome.
				if (mRunningTask.IsCompleted) {
					mCancellationTokenSource.Cancel();
					mIsRunning = false;
					TestResult.Status = TestStatus.Crashed;
					RaiseOnLogLineGenerated(TestLogLineType.Error, ResourceStrings.GetString(1375899759), ResourceStrings.GetString(1375900464), null);
				}
			}
		}
		/// <summary>
		/// Checks for the success or failure when something crashed in the monitoring.
		/// </summary>
		private void Monitor(CancellationToken cancellationToken) {
			// The first wait gives the child 10 seconds to signal that it has started.
			var monitorStatus = WaitSuccessEvent(StabilityTestSuccessEvent, 10000, cancellationToken);
			// Return if we get cancellation or success.
			if (monitorStatus == MonitorTaskWaitStatus.CancellationRequested) {
				return;
			}
			// Return if we had a timeout.
			if (monitorStatus == MonitorTaskWaitStatus.Timeout) {
				mChildProcess.StopProcess();
				mIsRunning = false;
				TestResult.Status = TestStatus.Crashed;
				RaiseOnLogLineGenerated(TestLogLineType.Error, ResourceStrings.GetString(1375900390), ResourceStrings.GetString(1375900464), null);
				return;
			}
			// Measure time till benchmark started.
			var stopWatch = new System.Diagnostics.Stopwatch();
			stopWatch.Start();
			OnBenchStarted?.Invoke(this, EventArgs.Empty);
			// The second wait gives the running benchmark 20 seconds to signal completion.
			monitorStatus = WaitSuccessEvent(StabilityTestSuccessEvent, 20000, cancellationToken);
			if (monitorStatus == MonitorTaskWaitStatus.CancellationRequested) {
				return;
			}
			if (monitorStatus == MonitorTaskWaitStatus.Timeout) {
				mChildProcess.StopProcess();
				mIsRunning = false;
				TestResult.Status = TestStatus.Crashed;
				RaiseOnLogLineGenerated(TestLogLineType.Error, ResourceStrings.GetString(1375900390), ResourceStrings.GetString(1375900464), null);
				return;
			}
			OnBenchStopped?.Invoke(this, EventArgs.Empty);
		}
		private MonitorTaskWaitStatus WaitSuccessEvent(EventWaitHandle successEvent, int millisecondsToWait, CancellationToken cancellationToken) {
			// Waits in 100 ms slices so cancellation is checked between them; for example, 10000
			// ms gives 100 slices. Values below 100 give zero slices and an immediate Timeout.
			var i = millisecondsToWait / 100;
			var eventReceived = false;
			while (!eventReceived && i > 0) {
				eventReceived = successEvent.WaitOne(100);
				// Cancellation wins even if a signal was consumed in the same slice.
				if (cancellationToken.IsCancellationRequested) {
					return MonitorTaskWaitStatus.CancellationRequested;
				}
				i--;
			}
			if (!eventReceived) {
				return MonitorTaskWaitStatus.Timeout;
			}
			return MonitorTaskWaitStatus.SignalReceived;
		}

		private void RaiseOnLogLineGenerated(TestLogLineType type, string messageType, string message, object[] args) {
			// The handler is copied to a local so a concurrent unsubscribe cannot null it between
			// the check and the invoke.
			var handler = TestLogLineGenerated;
			if (handler == null) {
				return;
			}
			var logLine = new TestLogEventArgs { Type = type };
			logLine.SetMessage(messageType);
			logLine.SetDetail(message);
			logLine.SetArguments(args);
			handler.Invoke(this, logLine);
		}
		/// <summary>
		/// The three outcomes of WaitSuccessEvent that Monitor branches on.
		/// </summary>
		private enum MonitorTaskWaitStatus {
			SignalReceived = 0,
			Timeout = 1,
			CancellationRequested = 2
		}
	}
}
