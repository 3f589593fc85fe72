/*
 * Holds one CPU chip's details for upload. The copying constructor takes each CpuChip field one to
 * one, with no conversion, and CpuInfosUpload builds one of these per chip. The parameterless
 * constructor leaves every value at its default, so a serializer or caller can fill them in.
 */
namespace GarteVio.Data.Benchmark.Upload.Hardware.Cpu {
    public class CpuChipUpload {
        public CpuChipUpload() { }

        public CpuChipUpload(CpuChip cpuChip) {
            Name = cpuChip.Name;
            FullName = cpuChip.FullName;
            CodeName = cpuChip.CodeName;
            Technology = cpuChip.Technology;
            Stepping = cpuChip.Stepping;
            Platform = cpuChip.Platform;
            PhysicalCoreCount = cpuChip.PhysicalCoreCount;
            LogicalCoreCount = cpuChip.LogicalCoreCount;
            IsAvx = cpuChip.IsAvx;
            IsAvx2 = cpuChip.IsAvx2;
            IsAvx512 = cpuChip.IsAvx512;
            Manufacturer = cpuChip.Manufacturer;
            BaseFrequency = cpuChip.BaseFrequency;
            L1Cache = cpuChip.L1Cache;
            L2Cache = cpuChip.L2Cache;
            L3Cache = cpuChip.L3Cache;
            Frequency = cpuChip.Frequency;
            Multiplier = cpuChip.Multiplier;
            Fsb = cpuChip.Fsb;
            VCore = cpuChip.VCore;
            Component = cpuChip.Component;
        }

        public string Name { get; set; }

        public string FullName { get; set; }

        public string CodeName { get; set; }

        public string Technology { get; set; }

        public string Stepping { get; set; }

        public string Platform { get; set; }

        /// <summary>
        /// Core counts describe this chip as CpuChip reports them; CpuInfosUpload keeps its own
        /// counts, taken from CpuInfos.
        /// </summary>
        public int PhysicalCoreCount { get; set; }

        public int LogicalCoreCount { get; set; }

        /// <summary>
        /// The three AVX flags are copied as given, with no check that they agree with each other.
        /// </summary>
        public bool IsAvx { get; set; }

        public bool IsAvx2 { get; set; }

        public bool IsAvx512 { get; set; }

        public ManufacturerInfo Manufacturer { get; set; }

        public int BaseFrequency { get; set; }

        /// <summary>
        /// Cache sizes stay strings as read from the chip and are never parsed into numbers.
        /// </summary>
        public string L1Cache { get; set; }

        public string L2Cache { get; set; }

        public string L3Cache { get; set; }

        public float Frequency { get; set; }

        public float Multiplier { get; set; }

        public float Fsb { get; set; }

        public float VCore { get; set; }

        public HardwareComponent Component { get; set; }
    }
}
