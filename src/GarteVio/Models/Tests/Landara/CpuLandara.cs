/*
 * Runs the Landara CPU stress test as a separate executable and turns the counters it reports
 * through shared memory into a live result object and log lines. Prepare takes a CpuLandaraConfig
 * and builds a fresh result. Start launches the process from a folder under the temp path and
 * marks the result Running. Stop closes or kills the process and resets the shared memory. Between
 * Start and Stop, shared-memory log events update the result, and the host's progress event checks
 * whether the process ended unexpectedly; both callbacks do nothing unless the result is Running,
 * so events outside a run are dropped.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Landara;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Resources;

namespace GarteVio.Models.Tests.Landara
{
    public partial class CpuLandara : ViewModelBase, ICpuLandaraTestViewModel, ITestRunner, INotifyPropertyChanged
    {
        /// <summary>
        /// Only used in the constructor, to subscribe OnApplicationExit to its progress events.
        /// </summary>
        private readonly IEventSubscriptionHost mWindowDisabler;
        private readonly CpuLandaraSharedMemory mCpuLandaraShMem;
        private readonly ITestContext mSystemInfo;
        private CpuLandaraConfig mConfig;
        private bool mIsRunning;
        /// <summary>
        /// Created anew by every Start and null until the first one, which is why Stop checks it
        /// for null.
        /// </summary>
        private ExternalProcess mCpuLandaraProcess;
        private CpuLandaraTestResult mTestResult;
        /// <summary>
        /// Monitoring value from the latest Start, also handed to the shared memory.
        /// </summary>
        private LargeBlock mMonitoring;

        public CpuLandara(ITestContext sysInfo, IEventSubscriptionHost master,
            CpuLandaraSharedMemory cpuLandaraShMem)
        {
            mSystemInfo = sysInfo;
            mWindowDisabler = master;
            // Despite its name, OnApplicationExit is attached as a progress handler and acts as
            // the crash check whenever the host raises that event.
            mWindowDisabler.AddProgressHandler(new EventHandler<EmptyEventArgs>(OnApplicationExit));
            mTestResult = new CpuLandaraTestResult();
            Config = new CpuLandaraConfig();
            mCpuLandaraShMem = cpuLandaraShMem;
            // The heartbeat is cleared to zero before any process exists.
            mCpuLandaraShMem.WriteHeartBeat(0);
            mCpuLandaraShMem.AddLogEventHandler(new EventHandler<SharedMemoryEventArgs>(CpuLandaraShMem_LogEventReceived));
        }

        public TestType TestType => TestType.CpuLandara;

        /// <summary>
        /// A crash is declared only when every check passes: a run was started, the result is still
        /// Running, the process is no longer running, and its exit code is not 587. For example, a
        /// process that ended with exit code 1 during a run is marked Crashed, while exit code 587
        /// leaves the status untouched.
        /// </summary>
        private void OnApplicationExit(object sender, EmptyEventArgs e)
        {
            if (!mIsRunning)
            {
                return;
            }

            if (mTestResult.Status != TestStatus.Running)
            {
                return;
            }

            if (mCpuLandaraProcess.IsRunning())
            {
                return;
            }

            if (mCpuLandaraProcess.GetExitCode() == 587)
            {
                return;
            }

            ProcessCrashedWithoutData();
        }

        /// <summary>
        /// Shared end of a detected crash: the process is terminated, the result is set to Crashed,
        /// and one error line is logged without arguments.
        /// </summary>
        private void ProcessCrashedWithoutData()
        {
            mCpuLandaraProcess.TerminateSilently();
            mTestResult.Status = TestStatus.Crashed;
            OnNewTestLogLineGenerated(TestLogLineType.Error, R.Settings_StressTester_Landara_CPU, R.Settings_StressTester_Landara_ErrorMonitoring_Crashed, null);
        }

        /// <summary>
        /// The three path helpers nest: the temp folder, then su.dll, then trics.dll, then
        /// LandaraProcess.exe. PrepareDirectories extracts into the trics.dll folder and Start runs
        /// the executable from it, so both must keep using these helpers.
        /// </summary>
        private static string GetWorkDirectory()
        {
            var tempFolder = Path.GetTempPath();
            var sysDir = Path.Combine(tempFolder, "su.dll");
            return sysDir;
        }

        private static string GetTestDirectory()
        {
            var workDirectory = GetWorkDirectory();
            return Path.Combine(workDirectory, "trics.dll");
        }

        private static string GetExecutablePath()
        {
            var testDir = GetTestDirectory();
            return Path.Combine(testDir, "LandaraProcess.exe");
        }

        /// <summary>
        /// Routes each shared-memory event by its Name, and names other than the five handled here
        /// are ignored. Errors adds to the running total, while MemoryUsed, Cycle and Iteration
        /// overwrite their fields with the latest value.
        /// </summary>
        private unsafe void CpuLandaraShMem_LogEventReceived(object sender, SharedMemoryEventArgs c)
        {
            if (mTestResult.Status != TestStatus.Running)
            {
                return;
            }

            if (c.Name == "Errors")
            {
                Result.Errors += (int) c.GetData();
                if (Config.Threads == CpuLandaraThreads.Fixed)
                {
                    // Fixed thread mode logs just the new error count.
                    OnNewTestLogLineGenerated(TestLogLineType.Error, R.Settings_StressTester_Landara_CPU, R.Settings_StressTester_Landara_Errors_Detected, new object[] { c.GetData() });
                }
                else
                {
                    // Auto mode also reports thread counts. With simultaneous multithreading the
                    // first count is half the total by integer division, so 16 threads give 8 and
                    // 16, and 15 give 7 and 15.
                    if (mSystemInfo.GetTestOptions().IsSimultaneousMultithreadingEnabled())
                    {
                        OnNewTestLogLineGenerated(TestLogLineType.Error, R.Settings_StressTester_Landara_CPU, R.Settings_StressTester_Landara_Errors_Detected_Auto, new object[] { c.GetData(), c.GetTotalThreads() / 2, c.GetTotalThreads() });
                    }
                    else
                    {
                        OnNewTestLogLineGenerated(TestLogLineType.Error, R.Settings_StressTester_Landara_CPU, R.Settings_StressTester_Landara_Errors_Detected_Auto_NoThreads, new object[] { c.GetData(), c.GetTotalThreads() });
                    }
                }
            }

            else if (c.Name == "MemoryUsed")
            {
                Result.MemoryUsed = (int)c.GetData();
            }

            else if (c.Name == "Cycle")
            {
                Result.Cycle = (int)c.GetData();
            }

            else if (c.Name == "Iteration")
            {
                Result.Iters = (int)c.GetData();
            }

            else if (c.Name == "Hash")
            {
                // The hash is taken once per result, and later Hash events are ignored until
                // Prepare creates a new result.
                if (!string.IsNullOrEmpty(Result.Hash))
                {
                    return;
                }

                // The hash text is the first Reserved bytes of the small shared buffer, decoded as
                // ASCII.
                var data = mCpuLandaraShMem.ReadData();
                byte* numPtr = data.SmallBuffer.Content;
                Result.Hash = Encoding.ASCII.GetString(numPtr, (int)mCpuLandaraShMem.ReadData().Reserved);
            }

        }

        /// <summary>
        /// Treats any exit as a crash unless the result is in the Required state, then terminates,
        /// marks Crashed and logs like ProcessCrashedWithoutData.
        /// </summary>
        private void OnProcessExited(object sender, EventArgs eventArgs)
        {
            if (Result.Status == TestStatus.Required)
            {
                return;
            }

            mCpuLandaraProcess.TerminateSilently();
            mTestResult.Status = TestStatus.Crashed;
            OnNewTestLogLineGenerated(TestLogLineType.Error, R.Settings_StressTester_Landara_CPU, R.Settings_StressTester_Landara_ErrorMonitoring_Crashed, null);
        }

        public int Iteration => -1;

        public CpuLandaraConfig Config
        {
            get => mConfig;
            private set => SetField(ref mConfig, value);
        }

        public CpuLandaraTestResult Result
        {
            get => mTestResult;
            private set => SetField(ref mTestResult, value);
        }

        public string MissingDependency => string.Empty;

        /// <summary>
        /// Auto mode uses every thread reported by the test options. Fixed mode uses the configured
        /// count, raised to 1 when it is zero or negative, so 0 or -3 become 1 and 8 stays 8.
        /// </summary>
        private int GetThreadCount()
        {
            var threadCount = mSystemInfo.GetTestOptions().GetTotalThreads();
            if (mConfig.Threads == CpuLandaraThreads.Fixed)
            {
                threadCount = mConfig.FixedThreadCount <= 0 ? 1 : mConfig.FixedThreadCount;
            }

            return threadCount;
        }

        /// <summary>
        /// Static so PowerSupply can prepare the files without an instance; it creates the test
        /// folder and extracts the embedded archive into the folder Start runs the executable from.
        /// </summary>
        public static async Task CopyAndInstallPrerequisites()
        {
            await PrepareDirectories();
        }

        /// <summary>
        /// Returns null and changes nothing while a run is active or when the config is not a
        /// CpuLandaraConfig. Otherwise it replaces the result, so the counters and the cached hash
        /// start over.
        /// </summary>
        public TestResult Prepare(ITestConfig testConfig)
        {
            if (mIsRunning)
            {
                return null;
            }

            if (!(testConfig is CpuLandaraConfig config))
            {
                return null;
            }

            Config = config;
            mTestResult = new CpuLandaraTestResult();
            mTestResult.Init(mConfig);
            mTestResult.ThreadCount = GetThreadCount();
            mTestResult.Mode = mConfig.Mode;
            // Auto is resolved here from CPU features, so the result records a concrete
            // instruction set.
            mTestResult.LandaraInstructionSet = mConfig.LandaraInstructionSet == CpuLandaraInstructionSet.Auto ? GetLandaraInstructionSet() : mConfig.LandaraInstructionSet;
            return mTestResult;
        }

        public void Start(bool isStabilityCertificate)
        {
            // The monitoring value is written to shared memory before the process is created.
            mMonitoring = GenerateMonitoringValue(isStabilityCertificate);
            mCpuLandaraShMem.SetMonitoring(mMonitoring);
            mCpuLandaraProcess = new ExternalProcess(GetExecutablePath(), "/iii ", true, false);
            mCpuLandaraProcess.SetPriority(ProcessPriorityClass.Normal);
            // Set only after mCpuLandaraProcess is assigned, because the exit check calls into the
            // process once this is true.
            mIsRunning = true;
            // Log events only start acting from here, since they require Running.
            mTestResult.Status = TestStatus.Running;
        }

        public async Task Stop()
        {
            // Cleared first so the crash check ignores the process ending during shutdown.
            mIsRunning = false;
            mCpuLandaraShMem.StopLoop();
            if (mCpuLandaraProcess != null && mCpuLandaraProcess.IsRunning())
            {
                // A graceful close is tried first, and the process is killed if that reports
                // failure.
                var closed = await mCpuLandaraProcess.SendCloseSignal();
                if (!closed)
                {
                    mCpuLandaraProcess.TerminateSilently();
                }
            }

            mCpuLandaraShMem.Reset();
            // A Crashed status survives Stop, and anything else becomes Stopped; the Stop line is
            // logged in both cases.
            if (mTestResult.Status != TestStatus.Crashed)
            {
                mTestResult.Status = TestStatus.Stopped;
            }
            OnNewTestLogLineGenerated(TestLogLineType.Info, R.Settings_StressTester_Landara_CPU, R.Settings_StressTester_Landara_Stop, null);
        }

        /// <summary>
        /// Picks AVX2 if reported, else AVX, else SSE, so AVX2 wins whenever its flag is set.
        /// </summary>
        private CpuLandaraInstructionSet GetLandaraInstructionSet()
        {
            if (mSystemInfo.GetTestOptions().IsAvx2Supported())
            {
                return CpuLandaraInstructionSet.Avx2;
            }

            if (!mSystemInfo.GetTestOptions().IsAvxSupported())
            {
                return CpuLandaraInstructionSet.Sse;
            }

            return CpuLandaraInstructionSet.Avx;
        }

        private static async Task PrepareDirectories()
        {
            Directory.CreateDirectory(GetTestDirectory());
            // Extraction runs on a thread-pool task so the awaiting caller is not blocked.
            await Task.Run(() => ArchiveExtractor.Extract7ZipArchive(EmbeddedResources.LoadEmbeddedResource(ResourceStrings.GetString(1375900262)), GetTestDirectory()));
        }

        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber leaving between the null check
        /// and the call cannot cause a null invocation. With no subscribers, no event object is
        /// built.
        /// </summary>
        private void OnNewTestLogLineGenerated(TestLogLineType type, string title,
            string description,
            object[] replaceComponents)
        {
            var handler = TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            var logEvent = new TestLogEventArgs
            {
                Type = type
            };
            logEvent.SetMessage(title);
            logEvent.SetDetail(description);
            logEvent.SetArguments(replaceComponents);
            handler.Invoke(this, logEvent);
        }
    }
}
