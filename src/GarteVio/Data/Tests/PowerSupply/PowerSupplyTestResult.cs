/*
 * Result of a power supply test that pairs a CPU LANDARA result with a GPU 3D result and keeps
 * separate CPU and GPU error counts. The constructor fixes TestType to PowerSupply. Init copies
 * only the instruction set from a PowerSupplyConfig and leaves the config's GPU indexes out. Only
 * CpuLandaraInstructionSet raises a change notice, and only when its value changes.
 */
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.Landara;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.PowerSupply
{
    public class PowerSupplyTestResult : TestResult
    {
        private CpuLandaraInstructionSet _cpuLandaraInstructionSet;
        private int _cpuErrors;
        private int _gpuErrors;
        /// <summary>
        /// Both nested results start null, so whoever runs the test must assign them before code
        /// reads through them.
        /// </summary>
        private CpuLandaraTestResult _cpuLandaraTestResult;
        private Gpu3dTestResult _gpu3dTestResult;

        public PowerSupplyTestResult()
        {
            TestType = TestType.PowerSupply;
        }

        public void Init(PowerSupplyConfig config)
        {
            CpuLandaraInstructionSet = config.CpuLandaraInstructionSet;
        }

        /// <summary>
        /// Unlike CpuLandaraInstructionSet, these plain setters raise no change notice, so bound views
        /// will not refresh on their own.
        /// </summary>
        public int CpuErrors
        {
            get { return _cpuErrors; }
            set { _cpuErrors = value; }
        }

        public int GpuErrors
        {
            get { return _gpuErrors; }
            set { _gpuErrors = value; }
        }

        public CpuLandaraInstructionSet CpuLandaraInstructionSet
        {
            get { return _cpuLandaraInstructionSet; }
            set
            {
                // This is the same guard the other results use: an unchanged value raises no
                // notice.
                if (value == _cpuLandaraInstructionSet)
                {
                    return;
                }

                _cpuLandaraInstructionSet = value;
                RaisePropertyChanged2(nameof(CpuLandaraInstructionSet));
            }
        }

        public CpuLandaraTestResult CpuLandaraTestResult
        {
            get { return _cpuLandaraTestResult; }
            set { _cpuLandaraTestResult = value; }
        }

        public Gpu3dTestResult Gpu3dTestResult
        {
            get { return _gpu3dTestResult; }
            set { _gpu3dTestResult = value; }
        }
    }
}
