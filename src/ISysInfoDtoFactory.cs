/*
 * Builds system-information DTOs: a full SysInfoDto plus CPU, GPU, memory and motherboard
 * sections. CreateChipDto is overloaded, returning a CpuChipDto for an ICpuInfo or a GpuChipDto
 * for an ITestItem. The compiler picks the overload from the argument's static type.
 */
using GarteVio.Dto.SysInfo;
using GarteVio.Dto.SysInfo.Cpu;
using GarteVio.Dto.SysInfo.Gpu;
using GarteVio.Dto.SysInfo.Memory;
using GarteVio.Dto.SysInfo.Motherboard;

public interface ISysInfoDtoFactory
{
    SysInfoDto CreateSysInfoDto();
    CpuInfosDto CreateCpuInfosDto();
    CpuChipDto CreateChipDto( ICpuInfo cpu );
    GpuChipDto CreateChipDto( ITestItem gpu );
    GpuInfosDto CreateGpuInfosDto();
    MemoryInfosDto CreateMemoryInfosDto();
    MemoryModuleDto CreateMemoryModuleDto( IMemoryModuleInfo module );
    MotherboardInfosDto CreateMotherboardInfosDto();
}
