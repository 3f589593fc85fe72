/*
 * Runs a LINPACK benchmark as an external batch process and turns its console output into a test
 * result with an error count. Prepare selects a config, sets the thread count and writes the input
 * file that Start passes to the batch; Start then launches the process. On each progress tick from
 * the host, ParseOutput drains the process output and reads it. The result's status gates that
 * parsing, and Stop ends it. Benchmark files for every version are extracted from embedded
 * archives into a folder under the temp directory.
 */
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Interfaces.Models.Tests.CpuLinpack;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace GarteVio.Models.Tests.Linpack
{
    public class CpuLinpack : ViewModelBase, ICpuLinpackTestRun, ITestRunner, INotifyPropertyChanged
    {
        private static string DependenciesPath = Path.Combine(Path.GetTempPath(), "LANDARA");
        private static string ExecuteableFileName = "runme64.bat";
        private static string PostResultsPath = @"results\Solution_x64\x64\HPL.csv";

        public TestType TestType => TestType.CpuLinpack;

        public CpuLinpackTestResult Result
        {
            get => currentResult;
            private set => SetProperty(ref currentResult, value, null, ResourceStrings.GetString(1375902352));
        }

        public CpuLinpackConfig Config
        {
            get => currentConfig;
            private set => SetProperty(ref currentConfig, value, null, ResourceStrings.GetString(1375900360));
        }

        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        /// <summary>
        /// Each version maps to its own folder under the shared temp root, so the versions can sit
        /// side by side; an unlisted value gets the same folder as AMD64.
        /// </summary>
        private static string GetFullPath(CpuLinpackVersion version)
        {
            var rootPath = Path.Combine(DependenciesPath, "2021.001", "linpack_2021");
            switch (version)
            {
                case CpuLinpackVersion.AMD64:
                    return Path.Combine(rootPath, @"benchmarks_2021.1.2\windows\benchmarks_2021.1.2\intel64");
                case CpuLinpackVersion.v2012:
                    return Path.Combine(rootPath, @"benchmarks_2021.2\windows\benchmarks_2021.2\intel64");
                case CpuLinpackVersion.v2019:
                    return Path.Combine(rootPath, @"benchmarks_2021.3\windows\benchmarks_2021.3\intel64");
                case CpuLinpackVersion.v2021:
                    return Path.Combine(rootPath, @"benchmarks_2021.4\windows\benchmarks_2021.4\intel64");
                default:
                    return Path.Combine(rootPath, @"benchmarks_2021.1.2\windows\benchmarks_2021.1.2\intel64");
            }
        }

        private string ExecutablePath(CpuLinpackVersion version)
        {
            return Path.Combine(GetFullPath(version), ExecuteableFileName);
        }

        private string ResultPath(CpuLinpackVersion version)
        {
            // This is the file that SaveConfiguration rewrites, and its relative path is the
            // argument that Start hands to the batch file.
            return Path.Combine(GetFullPath(version), PostResultsPath);
        }

        public string MissingDependency => string.Empty;

        private readonly CultureInfo EnCultureInfo = CultureInfo.CreateSpecificCulture("en-US");
        private readonly ITestContext SysInfo;
        /// <summary>
        /// Holds the first number read after validation output begins; Start resets it, so each run
        /// compares against its own first value.
        /// </summary>
        private double? LastEvent;
        /// <summary>
        /// Becomes true once a line containing "Wall time" is seen and stays true across calls;
        /// only Prepare clears it.
        /// </summary>
        private bool ValidationZone = false;

        private CpuLinpackTestResult currentResult;
        private CpuLinpackConfig currentConfig;
        private ExternalProcess process;

        public CpuLinpack(IEventSubscriptionHost timeMaster, ITestContext sysInfo)
        {
            SysInfo = sysInfo;
            currentResult = new CpuLinpackTestResult();
            // Progress ticks from the host drive output parsing, so the output is read only as
            // often as the host raises that event.
            timeMaster.AddProgressHandler(UpdateEventHandler);
            Config = new CpuLinpackConfig();
        }

        ~CpuLinpack()
        {
            Stop();
        }

        /// <summary>
        /// Extracts every enum value's archive at once, each into its own folder.
        /// </summary>
        public static async Task CopyAndInstallPrerequisites()
        {
            var versions = Enum.GetValues(typeof(CpuLinpackVersion)).Cast<CpuLinpackVersion>().ToList();
            await Task.WhenAll(versions.Select(version => ExtractPrerequisites(version)));
        }

        /// <summary>
        /// Must run before Start, which reads the thread count and config set here. Input that is
        /// not a CpuLinpackConfig returns null and leaves the current state as it was.
        /// </summary>
        public TestResult Prepare(ITestConfig testConfig)
        {
            var config = testConfig as CpuLinpackConfig;

            if (config == null) {
                return null;
            }

            Config = config;
            // The backing field is replaced, so the Result getter and the writes below use this
            // new object.
            currentResult = new CpuLinpackTestResult();
            currentResult.Init(currentConfig);
            // Physical core count is the default; the PhysicalAndVirtual setting switches to the
            // logical count, which includes hyper-threads.
            int numberOfThread = SysInfo.GetTestOptions().GetPhysicalCoresCount();
            if (currentConfig.Threads == CpuLinpackThreads.PhysicalAndVirtual)
            {
                numberOfThread = SysInfo.GetTestOptions().GetLogicalCoresCount();
            }
            this.Result.ThreadCount = numberOfThread;
            SaveConfiguration(currentConfig);
            Result.Errors = 0;
            ValidationZone = false;
            return currentResult;
        }

        public void Start(bool isStabilityCertificate)
        {
            StringDictionary EnvVar = new StringDictionary();
            // OpenMP gets the whole thread count, while MKL is held to one thread.
            EnvVar.Add("OMP_NUM_THREADS", Result.ThreadCount.ToString());
            EnvVar.Add("MKL_NUM_THREADS", "1");
            EnvVar.Add("KMP_AFFINITY", "none");
            EnvVar.Add("OMP_WAIT_POLICY", "ACTIVE");

            process = new ExternalProcess(ExecutablePath(Config.Version), "\"" + PostResultsPath + "\"", true, true, EnvVar);

            LastEvent = null;
            process.SetPriority(ProcessPriorityClass.Normal);
            Result.Status = TestStatus.Running;
        }

        public Task Stop()
        {
            // The status is set even when nothing is running, which makes any later ParseOutput
            // call return at once.
            Result.Status = TestStatus.Stopped;
            if (process != null && process.IsRunning()) {
                process.Terminate();
                SendLog(TestLogLineType.Info, "CpuLinpack", ResourceStrings.GetString(1375909116), null);
            }

            return Task.CompletedTask;
        }

        private void ParseOutput()
        {
            if (Result.Status != TestStatus.Running) {
                return;
            }

            // Get buffer output and store it in consoleBuffer
            StringQueue consoleBuffer = process.ReadOutput();
            string outputLine = null;

            // A process that has exited while the status is still Running counts as a crash. The
            // remaining output is searched only to choose which error message to log.
            if (!process.IsRunning()) {
                bool foundErrorPattern = false;
                while ((outputLine = consoleBuffer.Dequeue()) != null) {
                    if (outputLine.ToUpperInvariant().Contains("ERROR IN VALIDATION")) {
                        foundErrorPattern = true;
                        break;
                    }
                }

                if (foundErrorPattern) {
                    SendLog(TestLogLineType.Error, "CpuLinpack", ResourceStrings.GetString(1375910880));
                } else {
                    SendLog(TestLogLineType.Error, "CpuLinpack", ResourceStrings.GetString(1375909166));
                }

                Result.Status = TestStatus.Crashed;

                return;
            }

            // A line containing "Wall time" is not checked itself; checking begins with the lines
            // after it.
            while ((outputLine = consoleBuffer.Dequeue()) != null) {
                if (ValidationZone) {
                    var multiSpaceString = outputLine.Split(' ');
                    List<string> sArray = multiSpaceString.Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
                    if (sArray.Count == 0) {
                        continue;
                    }
                    // Only the last whitespace-separated token is checked. For example, with lines
                    // ending "12.5", "12.5" and "13.0", the first value is stored, the second
                    // matches, and the third adds one error.
                    string LastPartOfData = sArray[sArray.Count - 1];

                    int errorNumberInLine = 0;

                    if (double.TryParse(LastPartOfData, NumberStyles.Any, EnCultureInfo, out double LastEventIt)) {
                        if (LastEvent == null) {
                            LastEvent = LastEventIt;
                        } else if (LastEvent != LastEventIt) {
                            errorNumberInLine++;
                        }
                    } else if (LastPartOfData.ToLower() != "events") {
                        errorNumberInLine++;
                    }

                    if (errorNumberInLine != 0) {
                        Result.Errors += errorNumberInLine;
                        SendLog(TestLogLineType.Error, "CpuLinpack", ResourceStrings.GetString(1375909944), errorNumberInLine);
                    }
                }

                if (outputLine.Contains("Wall time")) {
                    ValidationZone = true;
                }
            }
        }

        /// <summary>
        /// Finds the largest n with 8n² + 20n + 4096 ≤ memory in bytes by taking the floor of the
        /// quadratic's positive root. For example, 1 MB gives 1048576 bytes; then c = 33423760, √c
        /// ≈ 5781.33 and (−20 + 5781.33)/16 ≈ 360.08, so the result is 360. Check: 8·360² + 20·360
        /// + 4096 = 1048096, which fits.
        /// </summary>
        private int GetMaxN(double memory)
        {
            memory *= 1048576; //Convert MB to byte

            double b = 20;
            double a = 8;
            double c = 400 - ((4096 - memory) * 32);
            double d = Math.Abs(c);
            double n1 = (-b - Math.Sqrt(d)) / (2 * a);
            double n2 = (-b + Math.Sqrt(d)) / (2 * a);
            if (n1 > 0) {
                return (int)Math.Floor(n1);
            } else {
                return (int)Math.Floor(n2);
            }
        }

        private void SaveConfiguration(CpuLinpackConfig CpuConfig)
        {
            // Memory is taken in megabytes, since GetMaxN multiplies it by 1048576.
            int maxSpace = GetMaxN(CpuConfig.Memory);
            string fullpath = ResultPath(CpuConfig.Version);

            // The file is deleted first so the lines below are the only content the batch reads.
            if (File.Exists(fullpath)) {
                File.Delete(fullpath);
            }

            StreamWriter objStreamWriter = new StreamWriter(fullpath);
            objStreamWriter.WriteLine("Current date/time, Version, ProblemSize, PageOffset, LDA, BusSpeed, Mapping, PxQ, BCastAlg, N, P, Q, Time, Gflops");
            objStreamWriter.WriteLine("2018-12-05 15:39:21.003, , 148992*, 4, 148996*, 3604.4, 2D Block-Cyclic - HPL, 1 x 1, 1 Ring (M)*, 10*, 1*, 1*, 11139.58, 37.860");
            objStreamWriter.WriteLine(ResourceStrings.GetString(1375910071));
            // The computed size is written on two lines, followed by two lines with a fixed 10000.
            objStreamWriter.WriteLine(maxSpace);
            objStreamWriter.WriteLine(maxSpace);
            objStreamWriter.WriteLine("10000");
            objStreamWriter.WriteLine("10000");
            objStreamWriter.Close();
        }

        private static async Task ExtractPrerequisites(CpuLinpackVersion version)
        {
            var targetDirectory = GetFullPath(version);
            Directory.CreateDirectory(targetDirectory);

            var archiveName = string.Empty;
            switch (version) {
                case CpuLinpackVersion.AMD64:
                    archiveName = ResourceStrings.GetString(1375910526);
                    break;
                case CpuLinpackVersion.v2012:
                    archiveName = ResourceStrings.GetString(1375910552);
                    break;
                case CpuLinpackVersion.v2019:
                    archiveName = ResourceStrings.GetString(1375910577);
                    break;
                case CpuLinpackVersion.v2021:
                    archiveName = ResourceStrings.GetString(1375910570);
                    break;
                default:
                    archiveName = ResourceStrings.GetString(1375910577);
                    break;
            }

            // Unpacking runs on the thread pool, so the parallel calls from
            // CopyAndInstallPrerequisites can overlap.
            await Task.Run(() => ArchiveExtractor.Extract7ZipArchive(EmbeddedResources.LoadEmbeddedResource(archiveName), targetDirectory));
        }

        private void UpdateEventHandler(object sender, EmptyEventArgs e)
        {
            ParseOutput();
        }

        private void SendLog(TestLogLineType type, string source, string message, params object[] arguments)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null call. With no subscribers, no event args are built.
            EventHandler<TestLogEventArgs> handler = TestLogLineGenerated;
            if (handler == null) {
                return;
            }

            var logArgs = new TestLogEventArgs();
            logArgs.Type = type;
            logArgs.SetMessage(source);
            logArgs.SetDetail(message);
            logArgs.SetArguments(arguments);
            handler(this, logArgs);
        }
    }
}
