/*
 * Runs a combined power-supply load by driving a GPU 3D test and a CPU Landara test at the same
 * time and merging their outcomes into one result. Prepare copies a few settings into fixed child
 * configs, prepares both children and keeps their result objects, which Start then sets running.
 * Each sensor refresh from the timing context polls those child results, logs changes in their
 * error counts, keeps the summed count and, when the two children leave matching states, stops
 * both and marks the whole test crashed. Prepare must run before Start, because the tick handler
 * reads the child results that Prepare stores.
 */
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Interfaces.Models.Tests.Gpu3d;
using GarteVio.Models.Tests.Gpu3d;
using GarteVio.Models.Tests.Landara;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarteVio.Models.Tests.PowerSupply
{
    public class PowerSupply : NotifyPropertyChangedBase, IPowerSupplyTest, ITest
    {
        private readonly CollectorContext mTimeMaster;
        private readonly IGpu3dTest mGpu3d;
        private readonly ICpuLandaraViewModel mCpuLandara;
        private PowerSupplyConfig mConfig;
        /// <summary>
        /// Fixed GPU settings; only GpuIndexes is copied in from the power-supply config on each
        /// Prepare.
        /// </summary>
        private readonly Gpu3dConfig mGpu3dConfig;
        /// <summary>
        /// Fixed CPU settings; only the instruction set is replaced on each Prepare.
        /// </summary>
        private readonly CpuLandaraConfig mCpuLandaraConfig;
        /// <summary>
        /// Child result objects kept from Prepare; the tick handler reads their Errors and Status.
        /// </summary>
        private Gpu3dTestResult mGpu3dTestResult;
        private CpuLandaraTestResult mCpuLandaraTestResult;
        /// <summary>
        /// Besides the total, CpuErrors and GpuErrors hold the child counts last logged, so each
        /// tick logs only the increase.
        /// </summary>
        private PowerSupplyTestResult mResult;

        public PowerSupply(CollectorContext timeMaster, IGpu3dTest gpu3d, ICpuLandaraViewModel cpuLandara)
        {
            Config = new PowerSupplyConfig();

            mTimeMaster = timeMaster;
            mGpu3d = gpu3d;
            mCpuLandara = cpuLandara;

            mGpu3dConfig = new Gpu3dConfig
            {
                Mode = Gpu3dMode.NoErrorDetection,
                ShaderComplexity = 3,
                UsageLimit = 100,
            };

            mCpuLandaraConfig = new CpuLandaraConfig
            {
                DataSet = CpuLandaraDataSet.Small,
                Threads = CpuLandaraThreads.Auto,
                LoadType = CpuLandaraLoadType.Steady,
                LandaraInstructionSet = CpuLandaraInstructionSet.Auto,
            };

            mResult = new PowerSupplyTestResult();
            // The handler does nothing until Start sets the status to Running.
            mTimeMaster.SensorsRefreshed += MTimeMaster_OnTimerTick;
        }

        public TestType TestType => TestType.PowerSupply;

        public PowerSupplyConfig Config
        {
            get => mConfig;
            private set => SetReference(ref mConfig, value);
        }

        public PowerSupplyTestResult Result
        {
            get => mResult;
            set => SetReference(ref mResult, value);
        }

        public string MissingDependency => string.Empty;

        public async Task CopyAndInstallPrerequisites()
        {
            await Gpu3d.Gpu3d.CopyAndInstallPrerequisites();
            await CpuLandara.CopyAndInstallPrerequisites();
        }

        public TestResult Prepare(Placeholder testConfig)
        {
            // Any other config type leaves all state untouched and yields null.
            if (testConfig is not PowerSupplyConfig config)
            {
                return null;
            }

            Config = config;

            // Instantiate a new result object
            Result = new PowerSupplyTestResult();

            // Run the base method
            Result.Init(mConfig);

            // Prepare the Gpu3d
            mGpu3dConfig.GpuIndexes = mConfig.GpuIndexes;
            // The cast throws InvalidCastException if the child returns another result type.
            mGpu3dTestResult = (Gpu3dTestResult)mGpu3d.Prepare(mGpu3dConfig);
            Result.Gpu3dTestResult = mGpu3dTestResult;

            // Prepare the CPU LANDARA
            mCpuLandaraConfig.LandaraInstructionSet = Config.CpuLandaraInstructionSet;
            mCpuLandaraTestResult = (CpuLandaraTestResult)mCpuLandara.Prepare(mCpuLandaraConfig);
            Result.CpuLandaraTestResult = mCpuLandaraTestResult;

            return Result;
        }

        /// <summary>
        /// Status becomes Running only after both Start calls return, so ticks compare child states
        /// only from then on.
        /// </summary>
        public void Start(bool isStabilityCertificate)
        {
            mGpu3d.Start(isStabilityCertificate);
            mCpuLandara.Start(isStabilityCertificate);

            Result.Status = TestStatus.Running;
        }

        public async Task Stop()
        {
            // A crash recorded by the tick handler is kept rather than overwritten by a manual
            // stop.
            if (Result.Status != TestStatus.Crashed)
            {
                Result.Status = TestStatus.Stopped;
            }

            // Only the GPU child's status is checked; when it runs, both children are stopped
            // concurrently and the stop is logged once.
            if (mGpu3d?.Result != null && mGpu3d.Result.Status == TestStatus.Running)
            {
                var tasks = new List<Task>
                {
                    mGpu3d.Stop(),
                    mCpuLandara.Stop(),
                };

                await Task.WhenAll(tasks);
                RaiseTestLogLineGenerated(TestLogLineType.Info, Strings.PowerSupply, Strings.PowerSupply_StoppedManually, null);
            }
        }

        private void MTimeMaster_OnTimerTick(object sender, EmptyEventArgs2 args)
        {
            if (mResult.Status != TestStatus.Running)
            {
                return;
            }

            // loggen naar logfile wanneer cpu errors aantal veranderen
            if (mCpuLandaraTestResult.Errors != mResult.CpuErrors)
            {
                // Example: CpuErrors 2 and child Errors 5 logs a delta of 3, then stores 5.
                RaiseTestLogLineGenerated(TestLogLineType.Error, Strings.PowerSupply,
                    Strings.PowerSupply_CpuErrorFound, mCpuLandaraTestResult.Errors - mResult.CpuErrors);
                mResult.CpuErrors = mCpuLandaraTestResult.Errors;
            }

            // loggen naar logfile wanneer gpu errors aantal veranderen
            if (mGpu3dTestResult.Errors != mResult.GpuErrors)
            {
                RaiseTestLogLineGenerated(TestLogLineType.Error, Strings.PowerSupply,
                    Strings.PowerSupply_GpuErrorFound, mGpu3dTestResult.Errors - mResult.GpuErrors);
                mResult.GpuErrors = mGpu3dTestResult.Errors;
            }

            // Update PowerSupply result to reflect CPU and GPU Errorcount
            var newErrorCount = mCpuLandaraTestResult.Errors + mGpu3dTestResult.Errors;

            // Example: 5 CPU errors plus 1 GPU error gives a total of 6.
            if (newErrorCount != Result.Errors)
            {
                // Update Test Result
                Result.Errors = newErrorCount;
            }

            // Both running is the healthy case; both stopped is a normal end. Any other mix, such
            // as one child crashed while the other runs, falls through to the crash path.
            if (mCpuLandaraTestResult.Status == TestStatus.Running && mGpu3dTestResult.Status == TestStatus.Running)
            {
                return;
            }

            if (mCpuLandaraTestResult.Status == TestStatus.Stopped && mGpu3dTestResult.Status == TestStatus.Stopped)
            {
                return;
            }

            mGpu3d.Stop();
            mCpuLandara.Stop();

            // Mark as crashed
            mResult.Status = TestStatus.Crashed;

            // Trigger next action
            RaiseTestLogLineGenerated(TestLogLineType.Error, Strings.PowerSupply,
                Strings.PowerSupply_Crashed, null);
        }

        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        /// <summary>
        /// The handler is copied to a local before the null check, and no event args are built when
        /// nothing is subscribed. A lone null argument arrives as a null array.
        /// </summary>
        private void RaiseTestLogLineGenerated(TestLogLineType logLineType, string logCategory,
            string messageFormat, params object[] formatArguments)
        {
            var handler = TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            var eventArgs = new TestLogEventArgs { Type = logLineType };
            eventArgs.SetMessage(logCategory);
            eventArgs.SetDetails(messageFormat);
            eventArgs.SetArguments(formatArguments);
            handler.Invoke(this, eventArgs);
        }
    }
}
