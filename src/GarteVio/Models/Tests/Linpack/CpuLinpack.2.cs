/*
 * Two hardware stress tests that share one lifecycle: a static CopyAndInstallPrerequisites
 * extracts bundled archives into a per-application temp folder, Prepare takes a config and builds
 * a fresh result, Start launches the external executable and sets the status to Running, and Stop
 * ends it. CpuLinpack writes an input file for the Linpack executable and, on each
 * SensorsRefreshed tick, parses the process output to count mismatching results or to detect a
 * crash. Memory passes its settings to the memtest executable through an IMetricReporter and
 * receives error counts, progress and a hash back through that reporter's change notifications. In
 * both classes the event handlers do nothing unless the status is Running, so Prepare and Start
 * must come before any results appear.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using System.Collections.Specialized;

using System.Diagnostics;
using System.IO;
using System.Globalization;

using GarteVio.Interfaces.Models.Tests;
using GarteVio.Interfaces.Models.Tests.CpuLinpack;
using GarteVio.Interfaces.Models.Tests.Memory;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Infrastructure;

namespace GarteVio.Models.Tests.Linpack
{
    /// <summary>
    /// Linpack stress test; the state between Prepare and Stop lives in _configuration, _process,
    /// _testResult and the two fields that track the output comparison.
    /// </summary>
    public class CpuLinpack : NotifyPropertyChangedBase, ICpuLinpackTest, ITest, INotifyPropertyChanged
    {
        private readonly IRepositoryFactory systemInfoService;
        private CpuLinpackConfig _configuration;
        private ProcessRunner _process;
        /// <summary>
        /// First result value parsed after the memory marker; later values must equal it exactly.
        /// Start resets it to null.
        /// </summary>
        private double? _referenceResult;
        /// <summary>
        /// Set once an output line contains the low-or-invalid marker; from then on, every
        /// non-blank line is parsed as a result. Only Prepare clears it.
        /// </summary>
        private bool _registeredMemoryWasLowOrInvalid;
        private CpuLinpackTestResult _testResult;
        /// <summary>
        /// Culture used to parse numbers from the Linpack output, so the decimal separator does not
        /// depend on the user's locale.
        /// </summary>
        private readonly CultureInfo _culture = CultureInfo.CreateSpecificCulture(StringResolver.ResolveString(-406596580));

        /// <summary>
        /// The SensorsRefreshed subscription drives AnalyzeData, so output is only read at the
        /// collector's refresh rate.
        /// </summary>
        public CpuLinpack(CollectorContext timeMaster, IRepositoryFactory sysInfo)
        {
            systemInfoService = sysInfo;

            _testResult = new CpuLinpackTestResult();

            timeMaster.SensorsRefreshed += OnDataAvailable;
            Config = new CpuLinpackConfig();
        }


        /// <summary>
        /// Root for all extracted versions: the temp path plus the AppId, or the temp path alone
        /// when AppId is null.
        /// </summary>
        private static readonly string linpackCopyPath = Path.Combine(Path.GetTempPath(), AppHelper.Instance.AppId ?? "");
        private static readonly string parameterFileName = "input64.txt";
        private static readonly string resultFileName = "result64.txt";
        private static readonly string exeFileName = "linpack_xeon64.exe";


        public TestType TestType => TestType.CpuLinpack;

        public CpuLinpackTestResult Result
        {
            get => _testResult;
            private set => SetReference(ref _testResult, value);
        }

        public CpuLinpackConfig Config
        {
            get => _configuration;
            private set => SetReference(ref _configuration, value);
        }

        /// <summary>
        /// Maps a version to &lt;temp&gt;/&lt;AppId&gt;/Linpack/&lt;version&gt;; any value not
        /// listed falls back to the AMD64 folder.
        /// </summary>
        private static string GetLinpackPath(CpuLinpackVersion version)
        {
            string versionPath = Path.Combine(linpackCopyPath, "Linpack");

            switch (version)
            {
                case CpuLinpackVersion.AMD64:
                    return Path.Combine(versionPath, "AMD64");
                case CpuLinpackVersion.v2012:
                    return Path.Combine(versionPath, "v2012");
                case CpuLinpackVersion.v2019:
                    return Path.Combine(versionPath, "v2019");
                case CpuLinpackVersion.v2021:
                    return Path.Combine(versionPath, "v2021");
                default:
                    return Path.Combine(versionPath, "AMD64");
            }
        }

        private string GetExePath(CpuLinpackVersion version)
        {
            return Path.Combine(GetLinpackPath(version), exeFileName);
        }

        private string GetParameterPath(CpuLinpackVersion version)
        {
            return Path.Combine(GetLinpackPath(version), parameterFileName);
        }

        public string MissingDependency => string.Empty;

        /// <summary>
        /// The finalizer calls Stop, so an abandoned instance still stops its Linpack process and
        /// marks the result Stopped unless it has Crashed.
        /// </summary>
        ~CpuLinpack()
        {
            Stop();
        }

        /// <summary>
        /// Builds one extraction task per CpuLinpackVersion value and runs them all at once. Each
        /// task writes to its own folder, so they do not collide.
        /// </summary>
        public static async Task CopyAndInstallPrerequisites()
        {
            var versions = Enum.GetValues(typeof(CpuLinpackVersion)).Cast<CpuLinpackVersion>().ToList();
            var tasks = versions.Select(CopyAndInstallPrerequisite);
            await Task.WhenAll(tasks);
        }


        /// <summary>
        /// Returns null for any config that is not a CpuLinpackConfig. Otherwise it replaces the
        /// result, picks the thread count and rewrites the input file that Start will use.
        /// </summary>
        public TestResult Prepare(Placeholder testConfig)
        {
            if (!(testConfig is CpuLinpackConfig configuration))
            {
                return null;
            }

            Config = configuration;
            _testResult = new CpuLinpackTestResult();
            _testResult.Init(_configuration);

            // Physical cores are the default; only PhysicalAndVirtual switches to the logical
            // thread count.
            int threadCount = systemInfoService.GetSystemInfoProvider().GetCoreCount();
            if (_configuration.Threads == CpuLinpackThreads.PhysicalAndVirtual)
            {
                threadCount = systemInfoService.GetSystemInfoProvider().GetThreadCount();
            }

            Result.ThreadCount = threadCount;

            // Must run before Start, because Start only passes the file name and the executable
            // reads the file written here.
            GenerateInputData(_configuration);

            Result.Errors = 0;
            // Clears the marker flag, so lines from a previous run cannot start the comparison
            // early.
            _registeredMemoryWasLowOrInvalid = false;

            return _testResult;
        }

        /// <summary>
        /// Relies on Prepare having set _configuration and Result.ThreadCount; the thread count
        /// reaches the process through the environment dictionary.
        /// </summary>
        public void Start(bool isStabilityCertificate)
        {
            var environment = new StringDictionary();

            environment.Add("functioning", Result.ThreadCount.ToString());
            environment.Add("priority", "HIGH");
            environment.Add("testCount", "1");
            environment.Add("exit", "false");

            _process = new ProcessRunner(GetExePath(_configuration.Version),
                StringResolver.ResolveString(-406596350) + parameterFileName + StringResolver.ResolveString(-406596350),
                true, true, environment);
            // Clears the reference so the first value this run produces becomes the baseline.
            _referenceResult = null;
            _process.Start(ProcessPriorityClass.Normal);
            this.Result.Status = TestStatus.Running;
        }

        /// <summary>
        /// Keeps a Crashed status, so a crash found by AnalyzeData is not hidden by a later stop.
        /// The log line is written only if a process was actually running.
        /// </summary>
        public Task Stop()
        {
            if (Result.Status != TestStatus.Crashed)
            {
                Result.Status = TestStatus.Stopped;
            }
            if (_process != null && _process.IsRunning())
            {
                _process.Stop();
                FireTestLogLineGenerated(TestLogLineType.Info, Loc.Test, Loc.TestStopped, null);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Drains the buffered output on each sensor tick. If the process has exited, the run is
        /// classed as crashed; otherwise the result lines are compared against the reference.
        /// </summary>
        private void AnalyzeData()
        {
            if (Result.Status != TestStatus.Running)
            {
                return;
            }
            int lineErrors;
            StringQueue reader = _process.GetOutputBuffer();
            string line = null;
            // An exited process during a Running status is always treated as a crash; the
            // remaining output only decides which error message is logged.
            if (!_process.IsRunning())
            {
                Boolean errorFound = false;
                // Stops at the first allocation-failure line; any later lines stay in the queue,
                // which no one reads again because the status becomes Crashed.
                while ((line = reader.Dequeue()) != null)
                {
                    if (line.ToUpperInvariant().Contains("SMALL MEMORY ALLOCATION"))
                    {
                        errorFound = true;
                        break;
                    }
                }

                if (errorFound)
                {
                    FireTestLogLineGenerated(TestLogLineType.Error, Loc.Test, Loc.TestMemoryAllocationError);
                }
                else
                {
                    FireTestLogLineGenerated(TestLogLineType.Error, Loc.Test, Loc.TestProcessCrashed);
                }

                Result.Status = TestStatus.Crashed;
            }
            else
            {
                // The flag check comes before the marker check, so the marker line itself is never
                // parsed; only the lines after it are.
                while ((line = reader.Dequeue()) != null)
                {
                    if (_registeredMemoryWasLowOrInvalid && !string.IsNullOrWhiteSpace(line))
                    {
                        // Takes the last space-separated token. For example, "1000 1000 12.34"
                        // gives "12.34". A non-blank line always has at least one token.
                        var splittedLine = line.Split(' ').Where(x => !string.IsNullOrWhiteSpace(x)).ToList();

                        var val = splittedLine[splittedLine.Count - 1];

                        lineErrors = 0;

                        double actual = 0;
                        // A token that does not parse counts as one error, unless it is "end" in
                        // any letter case.
                        if (!double.TryParse(val, NumberStyles.Any,
                            _culture, out actual))
                        {
                            if (val.ToLower() != "end")
                            {
                                lineErrors++;
                            }
                        }
                        else // successfully parsed
                        {
                            // The first parsed value becomes the reference, and each later value
                            // that differs even slightly in its exact double value adds one error.
                            if (!_referenceResult.HasValue)
                            {
                                _referenceResult = actual;
                            }
                            else if (_referenceResult != actual)
                            {
                                lineErrors++;
                            }
                        }

                        if (lineErrors != 0)
                        {
                            Result.Errors += lineErrors;
                            FireTestLogLineGenerated(TestLogLineType.Error, Loc.Test, Loc.TestRegisteredMemoryError, lineErrors);
                        }
                    }

                    if (line.Contains("is low or invalid.."))
                    {
                        _registeredMemoryWasLowOrInvalid = true;
                    }
                }
            }
        }

        /// <summary>
        /// Solves 8N² + 20N + (4096 − bytes) = 0 for N. For example, 1 MiB gives 1048576 bytes, a
        /// discriminant of 33423760 and a square root of about 5781.33, so N2 = 5761.33 / 16 ≈
        /// 360.08, floored to 360.
        /// </summary>
        private int computeProblemSize(double memory)
        {
            // Scales by 2^20 so a size in mebibytes becomes bytes.
            memory *= 1048576;
            double coefficient = Math.Abs(400 - (4096 - memory) * 32); // discriminant part of the root finding formula
            double N1 = (-20 - Math.Sqrt(coefficient)) / 16;
            double N2 = (-20 + Math.Sqrt(coefficient)) / 16;

            if (N1 > 0)
            {
                return (int)(Math.Floor(N1));
            }
            else
            {
                return (int)(Math.Floor(N2));
            }
        }

        /// <summary>
        /// Generates all necessary test configurations.
        /// </summary>
        private void GenerateInputData(CpuLinpackConfig config)
        {
            // The computed size is written twice below, on its own lines and without a trailing
            // comment.
            int problemSize = computeProblemSize(config.Memory);

            string inputPath = GetParameterPath(config.Version);

            // Deletes any existing file first, so each Prepare writes a fresh file rather than
            // appending to an old one.
            if (File.Exists(inputPath))
            {
                File.Delete(inputPath);
            }

            StreamWriter file = new StreamWriter(inputPath);
            file.WriteLine("1 # Number of Tests");
            file.WriteLine("-1 # Use constant (N >= 0) or fractional (-1) problem size");
            file.WriteLine("1 # Tests to Run (0=Quick, 1=Maximum Precision, 2=Max. Performance, 3=Max. Realiability)");
            file.WriteLine(problemSize.ToString());
            file.WriteLine(problemSize.ToString());
            file.WriteLine("1 # Verbose Level (0 = low, 1 = high)");
            file.WriteLine("1 # Execution time limit in seconds (0 = no limit)");
            file.Close();
        }

        /// <summary>
        /// Creates the version folder and extracts the matching embedded archive on a worker
        /// thread; ExtractSevenZipIfChanged is given the archive and the target folder.
        /// </summary>
        static async Task CopyAndInstallPrerequisite(CpuLinpackVersion version)
        {
            string linpackPath = GetLinpackPath(version);

            Directory.CreateDirectory(linpackPath);

            string resourceName = string.Empty;
            switch (version)
            {
                case CpuLinpackVersion.AMD64:
                    resourceName = Resources.LinpackAMD64;
                    break;
                case CpuLinpackVersion.v2012:
                    resourceName = Resources.LinpackV2012;
                    break;
                case CpuLinpackVersion.v2019:
                    resourceName = Resources.LinpackV2019;
                    break;
                case CpuLinpackVersion.v2021:
                    resourceName = Resources.LinpackV2021;
                    break;
                // Values not listed here use the v2019 archive.
                default:
                    resourceName = Resources.LinpackV2019;
                    break;
            }

            await Task.Run(() => { ArchiveHelper.ExtractSevenZipIfChanged(EmbeddedResourceHelper.LoadEmbeddedResource(resourceName), linpackPath); });
        }
        #region events
        /// <summary>
        /// Raised by the collector's SensorsRefreshed event; this is the only caller of
        /// AnalyzeData.
        /// </summary>
        private void OnDataAvailable(Object source, EmptyEventArgs2 args)
        {
            AnalyzeData();
        }

        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        private void FireTestLogLineGenerated(TestLogLineType type, string category, string message, params object[] args)
        {
            // Copies the delegate before the null check, so a handler removed on another thread
            // cannot cause a null call between the check and the invoke.
            var handler = TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            var eventArgs = new TestLogEventArgs { Type = type };
            eventArgs.SetMessage(category);
            eventArgs.SetDetails(message);
            eventArgs.SetArguments(args);
            handler(this, eventArgs);
        }
        #endregion
    }
}

namespace GarteVio.Models.Tests.Memory
{
    /// <summary>
    /// Memory stress test: settings go out through the metric reporter, and results come back as
    /// named change notifications.
    /// </summary>
    public class Memory : NotifyPropertyChangedBase, IMemoryTestViewModel, ITest, INotifyPropertyChanged
    {
        private MemoryConfig _configuration;
        private MemoryTestResult _result;
        private readonly IMetricReporter _shMem;
        private readonly IRepositoryFactory systemInfoService;
        private ProcessRunner _process;

        /// <summary>
        /// Index 0 is selected on the reporter before the change handler is attached. A separate
        /// SensorsRefreshed subscription watches for the process exiting.
        /// </summary>
        public Memory(IRepositoryFactory sysInfo, IMetricReporter memoryShMem, CollectorContext timeMaster)
        {
            systemInfoService = sysInfo;
            _shMem = memoryShMem;
            _shMem.SetIndex(0);
            _shMem.AddChangedHandler(OnDataAvailable);

            Config = new MemoryConfig();
            _result = new MemoryTestResult();

            timeMaster.SensorsRefreshed += OnTimerAvailable;
        }

        #region static properties
        /// <summary>
        /// Per-application temp root; the memtest folder and executable paths are built from it.
        /// </summary>
        private static string UpperTempPath()
        {
            return Path.Combine(Path.GetTempPath(), AppHelper.Instance.AppId ?? "");
        }

        private static string MemtestPath()
        {
            return Path.Combine(UpperTempPath(), "memtest");
        }

        private static string ExePath()
        {
            return Path.Combine(MemtestPath(), "LandaraMem.exe");
        }
        #endregion

        #region properties
        public TestType TestType => TestType.Memtest;


        public MemoryConfig Config
        {
            get => _configuration;
            private set => SetReference(ref _configuration, value);
        }

        public MemoryTestResult Result
        {
            get => _result;
            private set => SetReference(ref _result, value);
        }
        #endregion

        /// <summary>
        /// On each sensor tick during a run, a process that has exited with any code other than 587
        /// is treated as a crash.
        /// </summary>
        private void OnTimerAvailable(object sender, EmptyEventArgs2 e)
        {
            if (Result.Status != TestStatus.Running)
            {
                return;
            }

            if (_process.IsRunning()) { return; }
            else if (_process.GetExitCode() == 587) { return; }

            StopDueToError();
        }

        /// <summary>
        /// Stops the process before setting Crashed, then logs once; passing null gives the log
        /// event a null argument array.
        /// </summary>
        private void StopDueToError()
        {
            _process.Stop();
            Result.Status = TestStatus.Crashed;
            FireTestLogLineGenerated(TestLogLineType.Error, Loc.Test, Loc.TestProcessCrashed, null);
        }

        /// <summary>
        /// Dispatches on the value name. Error counts accumulate, memory and pass cycle overwrite
        /// the last value, and the hash is read from unmanaged memory.
        /// </summary>
        private unsafe void OnDataAvailable(Object source, TestEventArgs eventArgs)
        {
            if (Result.Status != TestStatus.Running)
            {
                return;
            }

            if (eventArgs.Name == "ram_error_count")
            {
                Result.Errors += (int) eventArgs.GetSize();
                FireTestLogLineGenerated(TestLogLineType.Error, Loc.Test, Loc.TestRegisteredMemoryError, eventArgs.GetSize());
            }
            else if (eventArgs.Name == "memory_megabytes")
            {
                Result.Memory = (int)eventArgs.GetSize();
            }
            else if (eventArgs.Name == "pass_cycle")
            {
                Result.Cycle = (int)eventArgs.GetSize();
            }
            else if (eventArgs.Name == "verification_hash")
            {
                // Keeps only the first hash of a run; Prepare's new result starts without one.
                if (!string.IsNullOrEmpty(Result.Hash))
                {
                    return;
                }

                // The hash is read as ASCII bytes straight from the snapshot's Data pointer, with
                // the length taken from Value4 of the reporter's second value.
                MetricSnapshot data = _shMem.GetSecondValue();
                byte* ptr = data.Data;
                Result.Hash = System.Text.Encoding.ASCII.GetString(ptr, (int) _shMem.GetSecondValue().Value4);
            }
        }

        #region methods

        private int GetThreadCount()
        {
            // Any setting other than Auto uses the fixed count. Auto uses the
            // logical processor count.
            if ((_configuration.Threads) != GarteVio.Interfaces.Models.Tests.Memory.MemoryThreads.Auto)
            {
                return Convert.ToInt32(_configuration.FixedThreadCount);
            }

            return systemInfoService.GetSystemInfoProvider().GetThreadCount();
        }

        /// <summary>
        /// Returns the per-thread size in MiB. For example, 50% of 16384 MiB is 8192; with 8
        /// threads that is 1024, already a multiple of 4. Any total below 1024 MiB is raised to
        /// 1024 before dividing.
        /// </summary>
        private int GetMemorySize(int threads)
        {
            int memorySize = _configuration.MemoryMemUnit == GarteVio.Interfaces.Models.Tests.Memory.MemoryMemUnit.Percent ?
                (int)systemInfoService.GetLicenseRepository().GetPhysicalMemoryMiB() * _configuration.MemoryInPercent / 100 : _configuration.MemoryInMiB;

            if (memorySize < 1024)
            {
                memorySize = 1024;
            }
            return NumberRounding.RoundToMultiple(memorySize / threads, 4);
        }

        /// <summary>
        /// An explicit setting is used as given; Auto is resolved through GetAvx, and any result
        /// other than Avx2 becomes Sse.
        /// </summary>
        private MemoryInstructionSet GetInstructionSet()
        {
            if ((_configuration.InstructionSet) != GarteVio.Interfaces.Models.Tests.Memory.MemoryInstructionSet.Auto)
            {
                return _configuration.InstructionSet;
            }

            return GetAvx() == GarteVio.Interfaces.Models.Tests.Memory.MemoryInstructionSet.Avx2 ? GarteVio.Interfaces.Models.Tests.Memory.MemoryInstructionSet.Avx2 : GarteVio.Interfaces.Models.Tests.Memory.MemoryInstructionSet.Sse;
        }

        /// <summary>
        /// Packs the run settings into the block given to the reporter: per-thread MiB in Word5,
        /// the test's thread count in Word3, the logical processor count in Word4, 1 in Word2 for a
        /// stability certificate, and 0 in Word6 for Avx2 or 1 otherwise.
        /// </summary>
        private RegisterBlock7 GetMemorySettings(bool isStabilityCertificate)
        {
            int threadCount = GetThreadCount();
            int targetMemoryMiB = GetMemorySize(threadCount);

            return new RegisterBlock7
            {
                Word1 = 0,
                Word2 = isStabilityCertificate ? (ulong)1 : (ulong)0,
                Word7 = 0,
                Word5 = (ulong)targetMemoryMiB,
                Word6 = (ulong)(GetInstructionSet() == GarteVio.Interfaces.Models.Tests.Memory.MemoryInstructionSet.Avx2 ? 0 : 1),
                Word3 = (ulong)threadCount,
                Word4 = (ulong)systemInfoService.GetSystemInfoProvider().GetThreadCount(),
            };
        }

        /// <summary>
        /// Copies Memory files to temporary folder and installs prerequisites.
        /// </summary>
        public static async Task CopyAndInstallPrerequisites()
        {
            await CopyMemtestFiles();
        }

        /// <summary>
        /// Returns null for any config that is not a MemoryConfig. Memory is reset to 0 until the
        /// process reports memory_megabytes.
        /// </summary>
        public TestResult Prepare(Placeholder testConfig)
        {
            if (!(testConfig is MemoryConfig configuration))
            {
                return null;
            }

            Config = configuration;
            _result = new MemoryTestResult();
            _result.Init(_configuration);
            Result.Memory = 0;
            Result.ThreadCount = GetThreadCount().ToString();
            Result.InstructionSet = GetInstructionSet();

            return Result;
        }

        /// <summary>
        /// Settings are written to the reporter before the process starts, so they are already in
        /// place when the executable launches.
        /// </summary>
        public void Start(bool isStabilityCertificate)
        {
            _shMem.SetFirstValue(GetMemorySettings(isStabilityCertificate));

            _process = new ProcessRunner(ExePath(), "LandaraMem.exe", true, false);
            _process.Start(ProcessPriorityClass.Normal);
            Result.Status = TestStatus.Running;
        }

        /// <summary>
        /// Resets the reporter values, waits for the process to exit and kills it only if the wait
        /// returns false, then shuts the reporter down. The log line is written on every call.
        /// </summary>
        public async Task Stop()
        {
            // A crash reported while the process is asked to quit is part of this stop, not a crash.
            var crashed = Result.Status == TestStatus.Crashed;
            _shMem.ResetValues();

            if (_process != null && _process.IsRunning())
            {
                if (!await _process.WaitForExitAsync())
                {
                    _process.Stop();
                }
            }
            _shMem.Shutdown();

            if (!crashed)
            {
                Result.Status = TestStatus.Stopped;
            }
            FireTestLogLineGenerated(TestLogLineType.Info, Loc.Test, Loc.TestStopped, null);
        }

        public string MissingDependency => string.Empty;

        /// <summary>
        /// Creates the memtest folder and extracts the embedded archive into it on a worker thread.
        /// </summary>
        private static async Task CopyMemtestFiles()
        {
            Directory.CreateDirectory(MemtestPath());
            await Task.Run(() => { ArchiveHelper.ExtractSevenZipIfChanged(EmbeddedResourceHelper.LoadEmbeddedResource(Resources.LandaraMem), MemtestPath()); });
        }

        /// <summary>
        /// Always returns Sse, so GetInstructionSet resolves Auto to Sse.
        /// </summary>
        private MemoryInstructionSet GetAvx()
        {
            return MemoryInstructionSet.Sse;
        }
        #endregion

        #region events
        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        /// <summary>
        /// Same pattern as in CpuLinpack: the handler is copied to a local before the null check so
        /// it stays valid while it is invoked.
        /// </summary>
        private void FireTestLogLineGenerated(TestLogLineType type, string category, string message, params object[] args)
        {
            var handler = TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            var eventArgs = new TestLogEventArgs { Type = type };
            eventArgs.SetMessage(category);
            eventArgs.SetDetails(message);
            eventArgs.SetArguments(args);
            handler(this, eventArgs);
        }
        #endregion
    }
}
