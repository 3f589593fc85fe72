/*
 * Settings for a power supply test: a CPU LANDARA instruction set that starts at Auto, and a list
 * of GPU indexes that starts empty rather than null, so callers can add to it at once.
 */
using System.Collections.Generic;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

namespace GarteVio.Data.Tests.PowerSupply
{
    public class PowerSupplyConfig : Placeholder
    {
        private CpuLandaraInstructionSet _cpuLandaraInstructionSet;
        private List<int> _gpuIndexes;

        public PowerSupplyConfig()
        {
            CpuLandaraInstructionSet = CpuLandaraInstructionSet.Auto;
            GpuIndexes = new List<int>();
        }

        public CpuLandaraInstructionSet CpuLandaraInstructionSet
        {
            get { return _cpuLandaraInstructionSet; }
            set { _cpuLandaraInstructionSet = value; }
        }

        public List<int> GpuIndexes
        {
            get { return _gpuIndexes; }
            set { _gpuIndexes = value; }
        }
    }
}
