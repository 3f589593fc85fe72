/*
 * Summarizes all CPUs in the system, with aggregate counts, feature flags and clock values
 * alongside the per-chip list in Cpus.
 */
using System.Collections.Generic;

namespace GarteVio.Dto.SysInfo.Cpu
{
    public class CpuInfosDto
    {
        public CpuInfosDto()
        {
            // Cpus starts empty. Nothing here keeps ProcessorCount equal to Cpus.Count; both are
            // set independently.
            Cpus = new List<CpuChipDto>();
        }

        public string Name { get; set; }

        public int ProcessorCount { get; set; }
        public int LogicalCoreCount { get; set; }
        public int PhysicalCoreCount { get; set; }

        public bool IsAvx { get; set; }
        public bool IsAvx2 { get; set; }
        public bool IsAvx512 { get; set; }
        public bool IsHyperThreading { get; set; }

        /// <summary>
        /// Clock values are doubles here, while CpuChipDto stores the matching readings as floats.
        /// </summary>
        public double Frequency { get; set; }
        public double Fsb { get; set; }
        public double Multiplier { get; set; }
        public double VCore { get; set; }
        public double BoostFrequency { get; set; }

        public List<CpuChipDto> Cpus { get; set; }
    }
}
