/// <summary>
/// Builds system info DTOs, either as a whole snapshot or per area: CPU, GPU, memory and
/// motherboard. GetChip is overloaded, so the argument type picks the CPU or the GPU chip DTO.
/// </summary>
public interface ISysInfoDtoMapper
{
    GarteVio.Dto.SysInfo.SysInfoDto GetSysInfo();
    
    GarteVio.Dto.SysInfo.Cpu.CpuInfosDto GetCpuInfos();
    GarteVio.Dto.SysInfo.Cpu.CpuChipDto GetChip(ICpuInfo p0);
    GarteVio.Dto.SysInfo.Gpu.GpuChipDto GetChip(IHwInfoDescriptor p0);
    GarteVio.Dto.SysInfo.Gpu.GpuInfosDto GetGpuInfos();
    GarteVio.Dto.SysInfo.Memory.MemoryInfosDto GetMemoryInfos();
    GarteVio.Dto.SysInfo.Memory.MemoryModuleDto GetMemoryModule(IMemoryModuleInfo p0);
    
    GarteVio.Dto.SysInfo.Motherboard.MotherboardInfosDto GetMotherboardInfos();
}
