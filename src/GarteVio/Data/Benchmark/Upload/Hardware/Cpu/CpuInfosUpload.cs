/*
 * Builds the CPU section of an upload. The copying constructor takes the aggregate CPU values from
 * CpuInfos, then wraps each entry of CpuChips in a CpuChipUpload, keeping their order. Both
 * constructors create CpuChipUploads, so the list is never null after construction, and it stays
 * empty when no chips are given.
 */
using System.Collections.Generic;

namespace GarteVio.Data.Benchmark.Upload.Hardware.Cpu {
    public class CpuInfosUpload {
        public CpuInfosUpload() {
            CpuChipUploads = new List<CpuChipUpload>();
        }

        public CpuInfosUpload(CpuInfos cpuInfos) {
            CpuChipUploads = new List<CpuChipUpload>();

            LogicalCoreCount = cpuInfos.LogicalCoreCount;
            PhysicalCoreCount = cpuInfos.PhysicalCoreCount;
            IsAvx = cpuInfos.IsAvx;
            IsAvx2 = cpuInfos.IsAvx2;
            IsAvx512 = cpuInfos.IsAvx512;
            ProcessorCount = cpuInfos.ProcessorCount;
            IsHyperThreading = cpuInfos.IsHyperThreading;
            Frequency = cpuInfos.Frequency;
            Fsb = cpuInfos.Fsb;
            Multiplier = cpuInfos.Multiplier;
            VCore = cpuInfos.VCore;
            BoostFrequency = cpuInfos.BoostFrequency;

            // CpuChips is enumerated without a null check, so the source must supply a collection;
            // an empty one yields an empty upload list.
            foreach (var cpuChip in cpuInfos.CpuChips) {
                CpuChipUploads.Add(new CpuChipUpload(cpuChip));
            }
        }

        public int ProcessorCount { get; set; }

        public int LogicalCoreCount { get; set; }

        public int PhysicalCoreCount { get; set; }

        public bool IsAvx { get; set; }

        public bool IsAvx2 { get; set; }

        public bool IsAvx512 { get; set; }

        public bool IsHyperThreading { get; set; }

        public double Frequency { get; set; }

        public double Fsb { get; set; }

        public double Multiplier { get; set; }

        public double VCore { get; set; }

        public double BoostFrequency { get; set; }

        public List<CpuChipUpload> CpuChipUploads { get; set; }
    }
}
