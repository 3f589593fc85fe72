/*
 * Runs a VRAM stress test through an external compute-shader helper that is extracted from an
 * embedded archive into a temp folder. Start writes the run settings through the shared-memory
 * object and launches the helper; the helper reports errors, allocated memory and cycles back as
 * counter updates. Each sensor refresh checks whether the helper is still alive and treats most
 * exits as a crash, and Stop waits for the helper, forcing it down if needed, before shutting the
 * shared memory. The expected order is CopyAndInstallPrerequisites, Prepare, Start, Stop.
 */
using GarteVio.Data;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Vram;
using GarteVio.Interfaces.Models.Tests.Vram;
using Stateless;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace GarteVio.Models.Tests.Vram
{
    public class Vram : NotifyPropertyChangedBase, ITestExecutor, ITest
    {
        private VramConfig mConfig;
        private VramTestResult mResult;
        private readonly CollectorContext mTimeMaster;
        private readonly IAppConfig mVramShMem;
        private readonly IRepositoryFactory mSysInfo;
        private ProcessRunner mProcess;

        public Vram(CollectorContext master, IRepositoryFactory sysInfo, IAppConfig vramShMem)
        {
            mTimeMaster = master;
            mSysInfo = sysInfo;
            mVramShMem = vramShMem;

            // Done once here, before counter updates are subscribed.
            mVramShMem.SetIndex(0);
            mVramShMem.AddChangedHandler(VramShMem_OnCounterUpdated);

            // Create a default config
            Config = new VramConfig();
            mResult = new VramTestResult();

            // Add event handler
            mTimeMaster.SensorsRefreshed += MTimeMaster_OnTimerTick;
        }

        /// <summary>
        /// The three path helpers build one chain: temp folder, app subfolder, architecture folder,
        /// helper executable. Extraction fills the middle folder and Start runs the last path.
        /// </summary>
        private static string GetLandaraAssemblyPath()
        {
            return Path.Combine(Path.GetTempPath(), Constants.AppNameUnderline);
        }

        private static string GetArchitectureFullPath()
        {
            return Path.Combine(GetLandaraAssemblyPath(), Constants.Vram_x64);
        }

        private static string GetComputeShaderPath()
        {
            return Path.Combine(GetArchitectureFullPath(), Constants.Vram_LandaraVram);
        }

        public VramConfig Config
        {
            get => mConfig;
            private set => SetReference(ref mConfig, value);
        }

        public VramTestResult Result
        {
            get => mResult;
            private set => SetReference(ref mResult, value);
        }

        public TestType TestType => TestType.Vram;

        public string MissingDependency
        {
            get
            {
                // Exit code 20 is reported as a missing dependency; the resource key name is
                // returned, not its text. Before Start the process is null, so the result is
                // empty.
                if (mProcess?.GetExitCode() == 20)
                {
                    return nameof(Strings.MissingDependencies_LandaraVram);
                }

                return string.Empty;
            }
        }

        private void MTimeMaster_OnTimerTick(object sender, EmptyEventArgs2 args)
        {
            if (mResult.Status != TestStatus.Running)
            {
                return;
            }

            // Status is Running only after Start has created the process, so it is not null here.
            if (mProcess.IsRunning())
            {
                return;
            }

            // An exit with code 587 is not treated as a crash; the status stays Running.
            if (mProcess.GetExitCode() == 587)
            {
                return;
            }

            // The application crashed
            HelperProcessExited();
        }

        /// <summary>
        /// Reached only from the tick handler. Marking Crashed stops further tick handling and
        /// makes Stop keep the status. Exit code 20 logs a missing-dependency warning instead of an
        /// error.
        /// </summary>
        private void HelperProcessExited()
        {
            // Finish up the test and mark as crashed
            mProcess.Stop();

            // Mark as crashed
            mResult.Status = TestStatus.Crashed;

            if (mProcess?.GetExitCode() == 20)
            {
                RaiseTestLogLineGenerated(TestLogLineType.Warning, Strings.LogCategory_Vram,
                    Strings.MissingDependencies_LandaraVram, null);
            }
            else
            {
                // Trigger action
                RaiseTestLogLineGenerated(TestLogLineType.Error, Strings.LogCategory_Vram,
                    Strings.PowerSupply_Crashed, null);
            }
        }

        private void VramShMem_OnCounterUpdated(object sender, TestEventArgs args)
        {
            // Error reports add to the total, while memory and cycle reports overwrite their
            // values. Example: error reports of 3 and 2 give Errors 5. Names matching none of the
            // constants are ignored.
            if (args.Name == Constants.ErrorSharedMemString)
            {
                // The application detected an error while testing
                Result.Errors += (int)args.GetSize();
                RaiseTestLogLineGenerated(TestLogLineType.Error, Strings.LogCategory_Vram,
                    Strings.LogFormat_ErrorFound, args.GetSize());
            }
            else if (args.Name == Constants.AllocatedMemSharedMemString)
            {
                // The application allocated some memory
                Result.Memory = (int)args.GetSize();
            }
            else if (args.Name == Constants.CycleSharedMemString)
            {
                // The application reported a new run
                Result.Cycle = (int)args.GetSize();
            }
        }

        private CpuTimeSample GetShMemConfig(bool isStabilityCertificate)
        {
            // map selected gpu index to gpu description and link to systeminformation gpu description list.
            AdapterInfoBase gpu;
            // An index of zero or below, or one past the GPU list, falls back to the first GPU.
            // Example: with 3 GPUs, index 5 picks GPU 0 and index 2 picks GPU 2.
            if (Config.GpuIndex <= 0 ||
                Config.GpuIndex >= mSysInfo.GetLogRepository().GetGpus().Count)
            {
                gpu = mSysInfo.GetLogRepository().GetGpus()[0];
            }
            else
            {
                gpu = mSysInfo.GetLogRepository().GetGpus()[Config.GpuIndex];
            }

            // if memory in MiB is selected set Config.MemoryInMiB as MB_To_alloc else calculate MB_To_Alloc using percentage.

            int MB_To_Alloc;
            if (Config.MemoryMemUnit == VramMemUnit.Percent)
            {
                // Multiplying before dividing keeps integer precision. Example: 8192 MiB at 50
                // percent gives 4096.
                MB_To_Alloc = gpu.GetTotalMemoryMiB() * Config.MemoryInPercent / 100;
            }
            else
            {
                MB_To_Alloc = Config.MemoryInMiB;
            }

            // Only allocate from 1GB and up.
            if (MB_To_Alloc < 1024)
            {
                // Example: 2048 MiB at 25 percent gives 512, raised here to 1024.
                MB_To_Alloc = 1024;
            }

            // Create Config
            return new CpuTimeSample()
            {
                Sample1 = Convert.ToUInt64(isStabilityCertificate),
                Sample5 = (ulong)MB_To_Alloc,
                Sample2 = (ulong)gpu.GetPciDeviceId(),
                Sample3 = gpu.GetLuidLow(),
                Sample4 = gpu.GetLuidHigh(),
            };
        }

        public static async Task CopyAndInstallPrerequisites()
        {
            await CopyEmbeddedVram();
        }

        // helper function to copy VRAM files.
        private static async Task CopyEmbeddedVram()
        {
            // CreateDirectory creates the whole chain and does nothing if it already exists;
            // extraction runs on the thread pool so the caller is not blocked.
            Directory.CreateDirectory(GetArchitectureFullPath());
            await Task.Run(() => ArchiveHelper.ExtractSevenZipIfChanged(
                EmbeddedResourceHelper.LoadEmbeddedResource(Constants.ResourceAssemblyName), GetArchitectureFullPath()));
        }

        public TestResult Prepare(Placeholder testConfig)
        {
            if (testConfig is not VramConfig config)
            {
                return null;
            }

            Config = config;
            // Each Prepare starts a fresh result; the field is set directly instead of through the
            // Result setter.
            mResult = new VramTestResult();
            mResult.Init(mConfig);

            return mResult;
        }

        /// <summary>
        /// The settings are written before the helper starts so they are in place when it launches.
        /// </summary>
        public void Start(bool isStabilityCertificate)
        {
            // Send a config to the helper
            mVramShMem.SetFirstValue(GetShMemConfig(isStabilityCertificate));

            // Start the compute shader helper app
            mProcess = new ProcessRunner(GetComputeShaderPath(), Constants.VramArguments, true, false);
            mProcess.Start(ProcessPriorityClass.Normal);

            mResult.Status = TestStatus.Running;
        }

        public async Task Stop()
        {
            if (mResult.Status != TestStatus.Crashed)
            {
                mResult.Status = TestStatus.Stopped;
            }
            // Shared values are reset before waiting on the helper; the stop is logged only if the
            // helper was still running.
            mVramShMem.ResetValues();
            if (mProcess != null && mProcess.IsRunning())
            {
                var hasStopped = await mProcess.WaitForExitAsync();
                if (!hasStopped)
                {
                    // The helper is forced down only if it did not exit within the wait.
                    mProcess.Stop();
                }

                RaiseTestLogLineGenerated(TestLogLineType.Info, Strings.LogCategory_Vram,
                    Strings.PowerSupply_StoppedManually, null);
            }

            mVramShMem.Shutdown();
        }

        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        /// <summary>
        /// Same pattern as the power-supply version: no subscribers means no event args, and a lone
        /// null argument arrives as a null array.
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
