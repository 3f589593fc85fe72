/*
 * Assembles the whole hardware snapshot for upload. The constructor copies the system GUID and
 * builds the CPU, GPU, memory and motherboard sections from the matching parts of SysInfo2. Each
 * section's constructor reads members of its source, so every one of those parts must be non-null.
 */
using System;
using GarteVio.Data.Benchmark.Upload.Hardware.Cpu;
using GarteVio.Data.Benchmark.Upload.Hardware.Gpu;
using GarteVio.Data.Benchmark.Upload.Hardware.Memory;
using GarteVio.Data.Benchmark.Upload.Hardware.Motherboard;

namespace GarteVio.Data.Benchmark.Upload.Hardware {
    public class SysInfoUpload {
        public SysInfoUpload() { }

        public SysInfoUpload(SysInfo2 sysInfo) {
            SystemGuid = sysInfo.SystemGuid;
            CpuInfos = new CpuInfosUpload(sysInfo.CpuInfos);
            GpuInfos = new GpuInfosUpload(sysInfo.GpuInfos);
            MemoryInfos = new MemoryInfosUpload(sysInfo.MemoryInfos);
            MotherboardInfos = new MotherboardInfosUpload(sysInfo.MotherboardInfos);
        }

        public Guid SystemGuid { get; set; }
        public CpuInfosUpload CpuInfos { get; set; }

        public GpuInfosUpload GpuInfos { get; set; }

        public MemoryInfosUpload MemoryInfos { get; set; }

        public MotherboardInfosUpload MotherboardInfos { get; set; }
    }
}
