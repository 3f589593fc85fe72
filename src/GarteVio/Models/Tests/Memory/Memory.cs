/*
 * Runs a memory stress test as an external process and turns what that process reports into a
 * MemoryTestResult. CopyAndInstallPrerequisites extracts the embedded archive into a temp folder.
 * Prepare takes the config and builds a fresh result. Start writes the setup counters to shared
 * memory and then launches the process. While the result is Running, shared-memory change events
 * update the result, and each progress tick checks whether the process has died. Stop asks the
 * process to end, closes the shared memory and logs the stop.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Memory;
using GarteVio.Interfaces.Models.Tests.Memory;
using System.Text;
using System.Threading.Tasks;

namespace GarteVio.Models.Tests.Memory
{
    public class Memory : ViewModelBase, IMemoryTestRun, ITestRunner, INotifyPropertyChanged
    {
        private MemoryConfig _config;
        private MemoryTestResult _result;
        private ISharedMemory _testShMem;
        private readonly ITestContext _sysInfoSensors;
        private ExternalProcess _testProcess;

        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        public TestType TestType => TestType.Memtest;

        public MemoryConfig Config
        {
            get => _config;
            // The setter goes through SetField so that replacing the config raises a property
            // change.
            private set => SetField(ref _config, value, null, ResourceStrings.GetString(1375900360));
        }

        public MemoryTestResult Result
        {
            get => _result;
            private set => SetField(ref _result, value, null, ResourceStrings.GetString(1375902352));
        }

        /// <summary>
        /// The temp folders nest three levels deep, and each path is built from the one above it.
        /// </summary>
        private static string TempBaseDiskFolderPath()
        {
            return Path.Combine(Path.GetTempPath(), ResourceStrings.GetString(1375900346));
        }

        private static string TempDiskFolderPath1()
        {
            return Path.Combine(TempBaseDiskFolderPath(), ResourceStrings.GetString(1375899723));
        }

        private static string TempDiskFolderPath2()
        {
            return Path.Combine(TempDiskFolderPath1(), ResourceStrings.GetString(1375899769));
        }

        /// <summary>
        /// Shared-memory events and progress ticks are wired up at once, but both handlers return
        /// early until Start sets the status to Running.
        /// </summary>
        public Memory(ITestContext sysInfo, ISharedMemory memoryShMem, IEventSubscriptionHost timeMaster)
        {
            _sysInfoSensors = sysInfo;
            _testShMem = memoryShMem;
            _testShMem.SetMode(0);
            _testShMem.AddDataChangedHandler(shMemDataChanged);

            Config = new MemoryConfig();
            // This assigns the field, so the Result setter and its change notification are
            // skipped; Prepare later replaces this object the same way.
            _result = new MemoryTestResult();
            timeMaster.AddProgressHandler(TimeTick);
        }

        /// <summary>
        /// This runs on each progress tick and detects a process that has died while the test was
        /// still Running. A live process is left alone. An exit code of 587 also returns without
        /// changing the status. Any other exit code marks the run as crashed.
        /// </summary>
        private void TimeTick(object sender, EmptyEventArgs e)
        {
            if (_result.Status != TestStatus.Running)
            {
                return;
            }

            if (_testProcess.IsRunning())
            {
                return;
            }

            if (_testProcess.GetExitCode() == 587)
            {
                return;
            }

            ProcessCrash();
        }

        /// <summary>
        /// The process is killed even though it has already stopped, and then the status becomes
        /// Crashed and an error line is logged.
        /// </summary>
        private void ProcessCrash()
        {
            _testProcess.Kill();
            _result.Status = TestStatus.Crashed;
            TestLog(TestLogLineType.Error, ResourceStrings.GetString(1375910102), ResourceStrings.GetString(1375909166), null);
        }

        /// <summary>
        /// Each change is matched by its entry name. Errors adds to a running total, while Memory
        /// and Cycle overwrite the last value. Events that arrive when the status is not Running
        /// are dropped.
        /// </summary>
        private void shMemDataChanged(object sender, SharedMemoryEventArgs e)
        {
            if (_result.Status != TestStatus.Running)
            {
                return;
            }

            if (e.Name == ResourceStrings.GetString(1375898380))
            {
                Result.Errors += (int)e.GetValue();
                TestLog(TestLogLineType.Error, ResourceStrings.GetString(1375910102), ResourceStrings.GetString(1375910088), new object[] { e.GetValue() });
            }
            else if (e.Name == ResourceStrings.GetString(1375905761))
            {
                Result.Memory = (int)e.GetValue();
            }
            else if (e.Name == ResourceStrings.GetString(1375898253))
            {
                Result.Cycle = (int)e.GetValue();
            }
            else if (e.Name == ResourceStrings.GetString(1375905775))
            {
                // The hash is read only once per result; later changes are ignored until Prepare
                // creates a new result.
                if (!string.IsNullOrEmpty(Result.Hash))
                {
                    return;
                }
                SmallBlock hashBlock = _testShMem.GetHashBlock();
                unsafe
                {
                    // The ASCII text starts at the hash block's Tail.FirstByte, and its length is
                    // taken from Slot4.
                    byte* p = &hashBlock.Tail.FirstByte;
                    Result.Hash = Encoding.ASCII.GetString(p, (int)_testShMem.GetHashBlock().Slot4);
                }
            }
        }

        /// <summary>
        /// Auto uses the logical core count from the test options; otherwise the fixed count from
        /// the config is converted to an int.
        /// </summary>
        private int GetThreadCount()
        {
            if (_config.Threads == ThreadCount.Auto)
            {
                return _sysInfoSensors.GetTestOptions().GetLogicalCoreCount();
            }

            return Convert.ToInt32(_config.FixedThreadCount);
        }

        /// <summary>
        /// The result is a per-thread amount. The total target is raised to at least 1024, divided
        /// by the thread count with integer division, and passed to RoundToMultiple with 4. For
        /// example, 500 in MiB mode becomes 1024; with 6 threads that gives 1024/6 = 170 before
        /// rounding.
        /// </summary>
        private int GetMemoryAmount(int threadCount)
        {
            int targetMemAmount = _config.MemoryMemUnit == MemoryUnit.Percent
                ? (int)_sysInfoSensors.GetScheduleInfo().GetTotalMemory() * _config.MemoryInPercent / 100
                : _config.MemoryInMiB;

            if (targetMemAmount < 1024)
            {
                targetMemAmount = 1024;
            }

            return RoundingUtilities.RoundToMultiple(targetMemAmount / threadCount, 4);
        }

        private MemoryInstructionSet GetInstructionSet()
        {
            return _config.InstructionSet != MemoryInstructionSet.Auto ? _config.InstructionSet : GetCpuInstructionSet();
        }

        /// <summary>
        /// These counters are the layout that the external process reads. Counter2 is 1 for a
        /// stability certificate, Counter5 is the per-thread memory, and Counter6 is 0 for Sse and
        /// 1 otherwise. Counter3 is the chosen thread count and Counter4 is the logical core count.
        /// </summary>
        private MemoryCounters GetSetupData(bool isStabilityCertificate)
        {
            int threadCount = GetThreadCount();
            int memoryAmount = GetMemoryAmount(threadCount);
            MemoryCounters setupData = new MemoryCounters
            {
                Counter1 = 0,
                Counter2 = (ulong)(isStabilityCertificate ? 1 : 0),
                Counter7 = 0,
                Counter5 = (ulong)memoryAmount,
                Counter6 = GetInstructionSet() == MemoryInstructionSet.Sse ? 0ul : 1ul,
                Counter3 = (ulong)threadCount,
                Counter4 = (ulong)_sysInfoSensors.GetTestOptions().GetLogicalCoreCount()
            };
            return setupData;
        }

        public async static Task CopyAndInstallPrerequisites()
        {
            await InstallToTempDirectory();
        }

        /// <summary>
        /// A config of any other type returns null and leaves the current state unchanged. The
        /// thread count and instruction set are worked out now, so the result shows the values
        /// Start will use.
        /// </summary>
        public TestResult Prepare(ITestConfig testConfig)
        {
            if (!(testConfig is MemoryConfig memConfig))
            {
                return null;
            }

            Config = memConfig;
            _result = new MemoryTestResult();
            _result.Init(_config);
            _result.Memory = 0;
            _result.ThreadCount = GetThreadCount().ToString();
            _result.InstructionSet = GetInstructionSet();
            return _result;
        }

        public void Start(bool isStabilityCertificate)
        {
            // The setup data is written before the process starts, so it is already in place when
            // the process reads the shared memory.
            _testShMem.WriteSetupData(GetSetupData(isStabilityCertificate));

            // The executable is launched from the deepest temp folder, which is filled by
            // CopyAndInstallPrerequisites beforehand.
            _testProcess = new ExternalProcess(TempDiskFolderPath2(), ResourceStrings.GetString(1375900456), true, false);
            _testProcess.SetPriority(ProcessPriorityClass.Normal);
            _result.Status = TestStatus.Running;
        }

        /// <summary>
        /// Stop is signalled through shared memory first. The process is killed only if StopTask
        /// reports failure. The null check allows Stop to be called without a prior Start.
        /// </summary>
        public async Task Stop()
        {
            _testShMem.SignalStop();

            if (_testProcess != null && _testProcess.IsRunning())
            {
                bool stopped = await _testProcess.StopTask();
                if (!stopped)
                {
                    _testProcess.Kill();
                }
            }

            _testShMem.Close();
            _result.Status = TestStatus.Stopped;
            TestLog(TestLogLineType.Info, ResourceStrings.GetString(1375910102), ResourceStrings.GetString(1375909116), null);
        }

        public string MissingDependency => string.Empty;

        private static async Task InstallToTempDirectory()
        {
            // The folder is created before extraction, and the extraction runs on the thread pool
            // so the caller is not blocked.
            Directory.CreateDirectory(TempDiskFolderPath1());
            await Task.Run(() =>
            {
                ArchiveExtractor.Extract7ZipArchive(
                    EmbeddedResources.LoadEmbeddedResource(ResourceStrings.GetString(1375899698)),
                    TempDiskFolderPath1());
            });
        }

        private MemoryInstructionSet GetCpuInstructionSet()
        {
            return MemoryInstructionSet.Sse;
        }

        private void TestLog(TestLogLineType type, string message, string detail, object[] args)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null call.
            EventHandler<TestLogEventArgs> handler = TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            TestLogEventArgs eventArgs = new TestLogEventArgs
            {
                Type = type
            };
            eventArgs.SetMessage(message);
            eventArgs.SetDetail(detail);
            eventArgs.SetArguments(args);
            handler.Invoke(this, eventArgs);
        }
    }
}
