/*
 * Runs the power supply test by driving the GPU 3D test and the Landara CPU test at the same time,
 * both supplied through the constructor. The constructor fixes most of each subtest's settings.
 * Prepare copies the GPU indexes and instruction set from the PowerSupplyConfig into those
 * settings, prepares both subtests and keeps their result objects inside this test's result. Start
 * starts both, and the host's progress event then merges their error counts and watches their
 * statuses. Stop halts both together while the GPU subtest is still running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Interfaces.Models.Tests.Gpu3d;
using GarteVio.Models.Tests.Landara;
using GarteVio.Resources;

namespace GarteVio.Models.Tests.PowerSupply
{
    public class PowerSupply : ViewModelBase, IPowerSupplyTestRun, ITestRunner, INotifyPropertyChanged
    {
        /// <summary>
        /// Only used to subscribe OnApplicationExit to its progress events.
        /// </summary>
        private readonly IEventSubscriptionHost mWindowDisabler;
        private readonly IGpu3dViewModel mGpu3dTest;
        private readonly ICpuLandaraTestViewModel mCpuLandaraTest;
        private PowerSupplyConfig mConfig;
        /// <summary>
        /// Created once and reused by every Prepare, which overwrites only GpuIndexes.
        /// </summary>
        private readonly Gpu3dConfig mGpu3dConfig;
        /// <summary>
        /// Created once and reused by every Prepare, which overwrites only LandaraInstructionSet.
        /// </summary>
        private readonly CpuLandaraConfig mCpuLandaraConfig;
        /// <summary>
        /// Holds the object the GPU subtest returned from Prepare, read on every progress event for
        /// errors and status.
        /// </summary>
        private Gpu3dTestResult mGpu3dTestResult;
        private CpuLandaraTestResult mCpuLandaraTestResult;
        private PowerSupplyTestResult mTestResult;


        public PowerSupply(IEventSubscriptionHost timeMaster, IGpu3dViewModel gpu3d, ICpuLandaraTestViewModel cpuLandara)
        {
            Config = new PowerSupplyConfig();
            mWindowDisabler = timeMaster;
            mGpu3dTest = gpu3d;
            mCpuLandaraTest = cpuLandara;
            mGpu3dConfig = new Gpu3dConfig
            {
                Mode = Gpu3dMode.NoErrorDetection,
                ShaderComplexity = Gpu3dShaderComplexity.Default,
                UsageLimit = 100
            };
            // The Auto instruction set here is replaced in Prepare by the value from the
            // PowerSupplyConfig.
            mCpuLandaraConfig = new CpuLandaraConfig
            {
                DataSet = CpuLandaraDataSet.Small,
                Threads = CpuLandaraThreads.Auto,
                LoadType = CpuLandaraLoadType.Steady,
                LandaraInstructionSet = CpuLandaraInstructionSet.Auto,
            };
            mTestResult = new PowerSupplyTestResult();
            mWindowDisabler.AddProgressHandler(new EventHandler<EmptyEventArgs>(OnApplicationExit));
        }

        public TestType TestType => TestType.PowerSupply;

        public PowerSupplyConfig Config
        {
            get => mConfig;
            private set => SetField(ref mConfig, value);
        }

        public PowerSupplyTestResult Result
        {
            get => mTestResult;
            set => SetField(ref mTestResult, value);
        }

        public string MissingDependency => string.Empty;

        /// <summary>
        /// The two subtests' files are prepared one after the other, GPU first.
        /// </summary>
        public async Task CopyAndInstallPrerequisites()
        {
            await Gpu3d.Gpu3d.CopyAndInstallPrerequisites();
            await CpuLandara.CopyAndInstallPrerequisites();
        }

        /// <summary>
        /// No check for an active run is made here; only a config that is not a PowerSupplyConfig
        /// returns null.
        /// </summary>
        public TestResult Prepare(ITestConfig testConfig)
        {
            if (!(testConfig is PowerSupplyConfig psusConfig))
            {
                return null;
            }

            Config = psusConfig;
            Result = new PowerSupplyTestResult();
            Result.Init(mConfig);

            mGpu3dConfig.GpuIndexes = mConfig.GpuIndexes;
            // The stored reference is the subtest's own result, so its later error and status
            // changes are visible here.
            mGpu3dTestResult = (Gpu3dTestResult)mGpu3dTest.Prepare(mGpu3dConfig);
            mTestResult.Gpu3dTestResult = mGpu3dTestResult;

            mCpuLandaraConfig.LandaraInstructionSet = mConfig.CpuLandaraInstructionSet;
            mCpuLandaraTestResult = (CpuLandaraTestResult)mCpuLandaraTest.Prepare(mCpuLandaraConfig);
            mTestResult.CpuLandaraTestResult = mCpuLandaraTestResult;
            return Result;
        }

        /// <summary>
        /// GPU starts before CPU, and this result becomes Running only after both calls return.
        /// </summary>
        public void Start(bool isStabilityCertificate)
        {
            mGpu3dTest.Start(isStabilityCertificate);
            mCpuLandaraTest.Start(isStabilityCertificate);
            Result.Status = TestStatus.Running;
        }

        public async Task Stop()
        {
            // Set first so the progress check stops merging errors and detecting crashes straight
            // away.
            Result.Status = TestStatus.Stopped;
            // Both subtests are stopped concurrently, and the Stop line is logged, only while the
            // GPU subtest is still Running.
            if (mGpu3dTest?.Result != null && mGpu3dTest.Result.Status == TestStatus.Running)
            {
                await Task.WhenAll(new List<Task> { mGpu3dTest.Stop(), mCpuLandaraTest.Stop() });
                OnNewTestLogLineGenerated(TestLogLineType.Info, R.Settings_StressTester_Power_Supply, R.Settings_StressTester_Landara_Stop, null);
            }
        }

        /// <summary>
        /// Runs on each host progress event, but does nothing unless this test is Running.
        /// </summary>
        private void OnApplicationExit(object sender, EmptyEventArgs e)
        {
            if (mTestResult.Status != TestStatus.Running)
            {
                return;
            }

            // New errors are logged as the difference since the last check, so CPU errors rising
            // from 3 to 5 log 2 and record 5.
            if (mCpuLandaraTestResult.Errors != mTestResult.CpuErrors)
            {
                OnNewTestLogLineGenerated(TestLogLineType.Error, R.Settings_StressTester_Power_Supply, R.Settings_StressTester_Power_Supply_Landara_Cpu_Errors, new object[] { mCpuLandaraTestResult.Errors - mTestResult.CpuErrors });
                mTestResult.CpuErrors = mCpuLandaraTestResult.Errors;
            }

            if (mGpu3dTestResult.Errors != mTestResult.GpuErrors)
            {
                OnNewTestLogLineGenerated(TestLogLineType.Error, R.Settings_StressTester_Power_Supply, R.Settings_StressTester_Power_Supply_3D_Gpu_Errors, new object[] { mGpu3dTestResult.Errors - mTestResult.GpuErrors });
                mTestResult.GpuErrors = mGpu3dTestResult.Errors;
            }

            // The combined count is the sum of both subtests' totals, for example 5 CPU plus 1 GPU
            // gives 6.
            var totalErrors = mCpuLandaraTestResult.Errors + mGpu3dTestResult.Errors;
            if (totalErrors != Result.Errors)
            {
                Result.Errors = totalErrors;
            }

            // The check stays quiet while both subtests are Running, both are Required or both
            // are Stopped. Any other mix, such as one crashed or stopped, stops both and marks
            // this test Crashed.
            if (mCpuLandaraTestResult.Status == TestStatus.Running && mGpu3dTestResult.Status == TestStatus.Running)
            {
                return;
            }

            if (mCpuLandaraTestResult.Status == TestStatus.Required && mGpu3dTestResult.Status == TestStatus.Required)
            {
                return;
            }

            if (mCpuLandaraTestResult.Status == TestStatus.Stopped && mGpu3dTestResult.Status == TestStatus.Stopped)
            {
                return;
            }

            // Both subtests are told to stop before this result is marked Crashed and the error is
            // logged.
            mGpu3dTest.Stop();
            mCpuLandaraTest.Stop();
            mTestResult.Status = TestStatus.Crashed;
            OnNewTestLogLineGenerated(TestLogLineType.Error, R.Settings_StressTester_Power_Supply, R.Settings_StressTester_Landara_ErrorMonitoring_Crashed, null);
        }

        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        /// <summary>
        /// Copies the handler before invoking, and builds nothing when no one is subscribed.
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
