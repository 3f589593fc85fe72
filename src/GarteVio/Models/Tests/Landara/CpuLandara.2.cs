/*
 * Runs a CPU stress test as an external CLI process and turns its shared-memory reports into a
 * test result. CopyAndInstallPrerequisites extracts the CLI into a temp folder. Prepare takes a
 * CpuLandaraConfig and builds a fresh result. Start writes run options to the shared-memory object
 * and launches the process. Value changes from shared memory update error counts, memory, cycle,
 * iteration and hash. The collector's sensor refresh checks for a process that ended while running
 * and marks it Crashed. Stop waits for the process, shuts down shared memory and sets Stopped
 * unless the test already crashed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Landara;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

namespace GarteVio.Models.Tests.Landara
{
    public partial class CpuLandara : NotifyPropertyChangedBase, ICpuLandaraViewModel, ITest
    {
        /// <summary>
        /// Collector whose SensorsRefreshed event drives the process-exit check in
        /// Master_SensorsRefreshed.
        /// </summary>
        private readonly CollectorContext _master;
        /// <summary>
        /// Shared-memory channel: Start writes run options to it, value changes arrive through
        /// LandaraShMem_ChangedVal, and Stop resets and shuts it down.
        /// </summary>
        private readonly IGraphViewModel _landaraShMem;
        private readonly IRepositoryFactory _sys;
        private CpuLandaraConfig _config;
        /// <summary>
        /// Set by Start only after the process manager exists and cleared first in Stop; while set,
        /// Prepare does nothing.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Null until the first Start; Master_SensorsRefreshed reaches it only after the _isRunning
        /// check, which Start sets after creating it.
        /// </summary>
        private ProcessRunner _processManager;
        /// <summary>
        /// Backing field of Result; many status writes assign through this field directly rather
        /// than through the Result setter.
        /// </summary>
        private CpuLandaraTestResult result;
        private LandaraRunOptions _runOptions;
        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        public CpuLandara(IRepositoryFactory sysInfo, CollectorContext master, IGraphViewModel cpuLandaraShMem)
        {
            this._sys = sysInfo;

            this._master = master;
            // The handler returns at once unless a test is running, so subscribing here in the
            // constructor is harmless.
            this._master.SensorsRefreshed += this.Master_SensorsRefreshed;

            this.result = new CpuLandaraTestResult();

            this.Config = new CpuLandaraConfig();

            this._landaraShMem = cpuLandaraShMem;
            this._landaraShMem.SetIndex(0);
            // Every shared-memory value change is routed to LandaraShMem_ChangedVal for the
            // object's whole lifetime.
            this._landaraShMem.AddChangedHandler(this.LandaraShMem_ChangedVal);
        }

        /// <summary>Gets the LANDARA temp dir.</summary>
        private static string GetLandaraTempDir()
        {
            return Path.Combine(Path.GetTempPath(), "LANDARA");
        }

        /// <summary>Gets the LANDARA result dir.</summary>
        private static string GetLandaraResultDir()
        {
            // The results folder is both the extraction target in InstallPrerequisites and the
            // folder holding the CLI executable.
            return Path.Combine(GetLandaraTempDir(), "Results");
        }

        /// <summary>Gets the file path of the CLI executable.</summary>
        /// <returns></returns>
        private static string GetCliExePath()
        {
            // The executable only exists after CopyAndInstallPrerequisites has extracted it, so
            // that must run before Start.
            return Path.Combine(GetLandaraResultDir(), "LANDARA-CLI.exe");
        }

        public TestType TestType => TestType.CpuLandara;

        private void Master_SensorsRefreshed(object sender, EmptyEventArgs2 e)
        {
            // The checks run in order: a test must be running, and its process must already have
            // ended, before anything further happens.
            if (!this._isRunning) return;
            if (this.result.Status != TestStatus.Running) return;
            if (this._processManager.IsRunning()) return;

            if (this._processManager.GetExitCode() == 587)
            {
                // GUI started with instructions set but is not support by hardware, process crashed at that instruction and LANDARA had no chance to properly stop
                return;
            }

            // Any other exit during a running test, whatever its code, is handled as a crash.
            this.ForceStop();
        }

        private void ForceStop()
        {
            this._processManager.Stop();
            // Crashed survives Stop, which only overwrites statuses other than Crashed.
            this.result.Status = TestStatus.Crashed;
            this.OnTestLogLineGenerated(TestLogLineType.Error, "AppLogTestGotError", "TestGotError");
        }

        private unsafe void LandaraShMem_ChangedVal(object sender, TestEventArgs e)
        {
            // Late updates after Stop or a crash are dropped, so they cannot change a finished
            // result.
            if (this.result.Status != TestStatus.Running)
            {
                return;
            }

            if (e.Name == "Errors")
            {
                // Errors add up across reports, while the other fields below overwrite with the
                // latest value.
                this.Result.Errors += (int)e.GetSize();

                if (this.Config.Threads == CpuLandaraThreads.Fixed)
                {
                    // In fixed mode errors are not shown per core
                    this.OnTestLogLineGenerated(TestLogLineType.Error, "AppLogTestGotError", "TestGot1Errors", new object[] { e.GetSize() });
                    return;
                }

                // When IsCpuSupported is true, the row is taken as a logical index and row / 2 as
                // the physical core; for example, row 5 logs core 2 because of integer division.
                if (this._sys.GetSystemInfoProvider().IsCpuSupported())
                {
                    // With HyperThreading display each device once as 2 * physical cores = logical cores => each device will appear twice in this list
                    this.OnTestLogLineGenerated(TestLogLineType.Error, "AppLogTestGotError", "TestGotXErrorsInLogicalPC", new object[] { e.GetSize(), e.GetRow() / 2, e.GetRow() });
                    return;
                }

                this.OnTestLogLineGenerated(TestLogLineType.Error, "AppLogTestGotError", "TestGotXErrorsInPC", new object[] { e.GetSize(), e.GetRow() });

                return;
            }

            if (e.Name == "UsedMemory")
            {
                this.Result.MemoryUsed = (int)e.GetSize();
                return;
            }

            if (e.Name == "Cycle")
            {
                this.Result.Cycle = (int)e.GetSize();
                return;
            }

            if (e.Name == "Iters")
            {
                this.Result.Iters = (int)e.GetSize();
                return;
            }

            if (e.Name == "ResultHash")
            {
                // The hash is read once per result; once it is non-empty, later ResultHash changes
                // are ignored.
                if (!string.IsNullOrEmpty(this.Result.Hash))
                {
                    // Only need to read
                    return;
                }
                unsafe
                {
                    MemoryBenchmarkBuffer smResult = this._landaraShMem.GetSecondValue();
                    // The pointer points to the first Data byte of smResult, and FifthValue from a
                    // second GetSecondValue call gives how many bytes to decode as ASCII.
                    byte* rh = &smResult.SmallBlockField.Data;
                    this.Result.Hash = Encoding.ASCII.GetString(rh, (int)this._landaraShMem.GetSecondValue().FifthValue);
                }

                return;
            }
        }

        private void PManagerExitedHandler(object sender, EventArgs e)
        {
            // A Stopped status is treated as already set, so the exit is not reported as a
            // crash.
            if (this.Result.Status == TestStatus.Stopped)
            {
                // landara is setting this status, so return
                return;
            }

            // The process is stopped before the crash is recorded, in the same way as in
            // ForceStop.
            this._processManager.Stop();

            this.result.Status = TestStatus.Crashed;
            this.OnTestLogLineGenerated(TestLogLineType.Error, "AppLogTestGotError", "TestGotError");
        }

        public int Iteration => -1;

        /// <summary>Gets the configuration of this test.</summary>
        public CpuLandaraConfig Config
        {
            get => this._config;
            private set => this.SetReference(ref this._config, value);
        }

        /// <summary>Gets the result of this test.</summary>
        public Data.Tests.Landara.CpuLandaraTestResult Result
        {
            get => this.result;
            private set => this.SetReference(ref this.result, value);
        }

        public string MissingDependency => string.Empty;

        /// <summary>Gets the count of threads to use based on config & sys info.</summary>
        /// <returns></returns>
        private int GetThreadCount()
        {
            var threadCount = this._sys.GetSystemInfoProvider().GetThreadCount();
            if (this._config.Threads == CpuLandaraThreads.Fixed)
            {
                // Fixed mode clamps the configured count to at least 1: 0 or -3 gives 1 and 8
                // gives 8; otherwise the system thread count is used.
                threadCount = this._config.FixedThreadCount <= 0 ? 1 : this._config.FixedThreadCount;
            }

            return threadCount;
        }

        public static async Task CopyAndInstallPrerequisites()
        {
            await InstallPrerequisites();
        }

        /// <summary>Prepares the specified test configuration.</summary>
        /// <param name="testConfig">The test configuration.</param>
        /// <returns></returns>
        public TestResult Prepare(Placeholder testConfig)
        {
            // Test already running, can trigger by double calling this method (test settings tab & start test)
            if (this._isRunning)
            {
                // Returns default and leaves the current Config and result untouched.
                return default;
            }

            // Check type
            if (!(testConfig is CpuLandaraConfig cfg))
            {
                // A config of any other type is rejected the same way, without changing state.
                return default;
            }

            this.Config = cfg;
            
            // A fresh result per run clears the previous hash, so the ResultHash branch reads it
            // again.
            this.result = new CpuLandaraTestResult();
            this.Result.Init(this.Config);

            this.Result.ThreadCount = this.GetThreadCount();
            this.Result.Mode = this.Config.Mode;
            // Auto is turned into a concrete set here, so the result records what was actually
            // chosen.
            this.Result.LandaraInstructionSet = this.Config.LandaraInstructionSet == CpuLandaraInstructionSet.Auto ? this.GetActualInstructionSet() : this.Config.LandaraInstructionSet;

            return this.Result;
        }

        /// <summary>Starts the specified test.</summary>
        /// <param name="isStabilityCertificate"></param>
        public void Start(bool isStabilityCertificate)
        {
            this._runOptions = this.BuildArgs(isStabilityCertificate);
            // Run options are put into shared memory before the process is launched.
            this._landaraShMem.SetFirstValue(this._runOptions);
            this._processManager = new ProcessRunner(GetCliExePath(), "*FORCED*_AS_SOLRONOR", true, false);
            this._processManager.Start(ProcessPriorityClass.Normal);
            // The flag and the Running status come last, so the sensor check never sees a running
            // test without a process manager.
            this._isRunning = true;
            this.result.Status = TestStatus.Running;
        }

        public async Task Stop()
        {
            // Cleared first so Master_SensorsRefreshed stops raising crashes while the process is
            // being waited on.
            this._isRunning = false;

            this._landaraShMem.ResetValues();
            if (this._processManager != null && this._processManager.IsRunning())
            {
                // If the wait reports that the process has not exited, it is stopped by force.
                var isExited = await this._processManager.WaitForExitAsync();
                if (!isExited)
                {
                    this._processManager.Stop();
                }
            }

            this._landaraShMem.Shutdown();

            // A Crashed status from ForceStop or PManagerExitedHandler is kept; every other status
            // becomes Stopped.
            if (this.result.Status != TestStatus.Crashed)
            {
                this.result.Status = TestStatus.Stopped;
            }
            this.OnTestLogLineGenerated(TestLogLineType.Info, "AppLogTestStopped", "TestHasStopped");
        }

        /// <summary>Detects the highest directly supported instruction set. Will not always return the ideal one (e.g. AVX11_2).</summary>
        /// <returns></returns>
        private CpuLandaraInstructionSet GetActualInstructionSet()
        {
            // Checks run in order: AVX2 support wins; otherwise a false IsMemorySupported gives
            // Sse, and true gives Avx.
            if (this._sys.GetSystemInfoProvider().SupportsAvx2())
            {
                return CpuLandaraInstructionSet.Avx2;
            }

            if (!this._sys.GetSystemInfoProvider().IsMemorySupported())
            {
                return CpuLandaraInstructionSet.Sse;
            }

            return CpuLandaraInstructionSet.Avx;
        }

        private static async Task InstallPrerequisites()
        {
            // Create directories
            Directory.CreateDirectory(GetLandaraResultDir());

            // Extract cli
            await Task.Run(() => ArchiveHelper.ExtractSevenZipIfChanged(EmbeddedResourceHelper.LoadEmbeddedResource("LANDARA_CLI"), GetLandaraResultDir()));
        }

        /// <summary>Raises the TestLogLineGenerated event.</summary>
        /// <param name="type">The type (Info, Warn, Error).</param>
        /// <param name="tKey">The translation key.</param>
        /// <param name="defaultMsg">The default message.</param>
        /// <param name="arguments">A list of optional arguments.</param>
        private void OnTestLogLineGenerated(TestLogLineType type, string tKey, string defaultMsg, object[] arguments = null)
        {
            // Copying the delegate to a local keeps it from becoming null between the check and
            // the call if a handler unsubscribes in between.
            var handler = this.TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            var args = new TestLogEventArgs { Type = type };
            args.SetMessage(tKey);
            args.SetDetails(defaultMsg);
            // Arguments default to null when the caller passes none, as the plain error and stop
            // messages do.
            args.SetArguments(arguments);
            handler.Invoke(this, args);
        }
    }
}
