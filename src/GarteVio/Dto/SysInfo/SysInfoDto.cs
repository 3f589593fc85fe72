/*
 * Bundles the hardware description of one machine: a system GUID plus CPU, GPU, memory and
 * motherboard summaries. The constructor leaves all four summaries null, so each must be assigned
 * before readers dereference it.
 */
using GarteVio.Dto.SysInfo.Cpu;
using GarteVio.Dto.SysInfo.Gpu;
using GarteVio.Dto.SysInfo.Memory;
using GarteVio.Dto.SysInfo.Motherboard;
using System;

namespace GarteVio.Dto.SysInfo
{
    public class SysInfoDto
    {
        public SysInfoDto()
        {
        }

        public Guid SystemGuid { get; set; }

        public CpuInfosDto CpuInfos { get; set; }
        public GpuInfosDto GpuInfos { get; set; }
        public MemoryInfosDto MemoryInfos { get; set; }
        public MotherboardInfosDto MotherboardInfos { get; set; }
    }
}
