/*
 * Describes one physical CPU package. It holds identification strings, core counts,
 * instruction-set flags, base frequency, cache descriptions, live clock readings and the HwInfo
 * component it was read from.
 */
using GarteVio.Interfaces.Models.SysInfo.Cpu;
using GarteVio.Dto.SysInfo.HwInfo;

namespace GarteVio.Dto.SysInfo.Cpu
{
    public class CpuChipDto
    {
        public CpuChipDto()
        {
        }

        public string Name { get; set; }
        public string FullName { get; set; }
        public string CodeName { get; set; }
        public string Technology { get; set; }
        public string Stepping { get; set; }
        public string Platform { get; set; }

        public int PhysicalCoreCount { get; set; }
        public int LogicalCoreCount { get; set; }

        public bool IsAvx { get; set; }
        public bool IsAvx2 { get; set; }
        public bool IsAvx512 { get; set; }
        public ProcessorManufacturer Manufacturer { get; set; }

        /// <summary>
        /// BaseFrequency is an int while Frequency is a float. The two are separate fields, and
        /// nothing here relates them.
        /// </summary>
        public int BaseFrequency { get; set; }
        /// <summary>
        /// Cache sizes are kept as strings, so they are never summed or compared numerically in
        /// this class.
        /// </summary>
        public string L1Cache { get; set; }
        public string L2Cache { get; set; }
        public string L3Cache { get; set; }

        public float Frequency { get; set; }
        public float Multiplier { get; set; }
        public float Fsb { get; set; }
        public float VCore { get; set; }

        /// <summary>
        /// The constructor sets nothing, so Component is null until assigned.
        /// </summary>
        public HwInfoComponentDto Component { get; set; }
    }
}
