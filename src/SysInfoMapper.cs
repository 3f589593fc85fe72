/*
 * Builds a system information DTO from the repositories the factory hands out: session id,
 * processors, graphics cards, memory and motherboard, each part gathered by its own public method
 * that asks the factory for its repository afresh. Hardware trees are copied recursively through
 * GetComponent and GetSection, and every projected collection is turned into a list at once.
 * Nothing is cached, so each call reads the repositories again.
 */
using System;
using System.Linq;
using GarteVio.Dto.SysInfo;
using GarteVio.Dto.SysInfo.Cpu;
using GarteVio.Dto.SysInfo.Gpu;
using GarteVio.Dto.SysInfo.HwInfo;
using GarteVio.Dto.SysInfo.Memory;
using GarteVio.Dto.SysInfo.Motherboard;
using GarteVio.Models.SysInfo.HwInfo;

public sealed class SysInfoMapper : ISysInfoDtoMapper
{
    private readonly IRepositoryFactory _repositoryFactory;

    public SysInfoMapper(IRepositoryFactory repositoryFactory)
    {
        _repositoryFactory = repositoryFactory;
    }

    public SysInfoDto GetSysInfo()
    {
        // Object initializer assignments run in written order, so the session id is read first and
        // the motherboard part last, each with its own repository calls.
        return new SysInfoDto
        {
            SystemGuid = _repositoryFactory.GetSessionId(),
            CpuInfos = GetCpuInfos(),
            GpuInfos = GetGpuInfos(),
            MemoryInfos = GetMemoryInfos(),
            MotherboardInfos = GetMotherboardInfos()
        };
    }

    public CpuInfosDto GetCpuInfos()
    {
        var provider = _repositoryFactory.GetSystemInfoProvider();
        var cpus = provider.GetCpus();
        // IsAvx is true when any processor has AVX, while AVX2 and AVX-512 come from the provider
        // for the whole system; with two processors of which only one has AVX, IsAvx is still
        // true.
        return new CpuInfosDto
        {
            Name = provider.Name,
            ProcessorCount = cpus.Count,
            LogicalCoreCount = provider.GetThreadCount(),
            PhysicalCoreCount = provider.GetCoreCount(),
            IsAvx = cpus.Any(cpu => cpu.HasAvx()),
            IsAvx2 = provider.SupportsAvx2(),
            IsAvx512 = provider.SupportsAvx512(),
            IsHyperThreading = cpus.Any(cpu => cpu.HasHyperThreading()),
            Frequency = provider.GetFrequency(),
            VCore = provider.GetVoltage(),
            Cpus = cpus.Select(GetChip).ToList()
        };
    }

    public CpuChipDto GetChip(ICpuInfo cpu)
    {
        var provider = _repositoryFactory.GetSystemInfoProvider();
        // AVX2 and AVX-512 are taken from the provider, not from this processor, so every chip
        // reports the same system-wide values.
        return new CpuChipDto
        {
            Name = cpu.Name,
            FullName = cpu.GetModel(),
            CodeName = cpu.GetCodeName(),
            Technology = cpu.GetLithography(),
            Stepping = cpu.GetStepping(),
            Platform = cpu.GetSocket(),
            PhysicalCoreCount = cpu.GetCoreCount(),
            LogicalCoreCount = cpu.GetThreadCount(),
            IsAvx = cpu.HasAvx(),
            IsAvx2 = provider.SupportsAvx2(),
            IsAvx512 = provider.SupportsAvx512(),
            Manufacturer = cpu.GetProcessorManufacturer(),
            Frequency = cpu.GetFrequency(),
            VCore = cpu.GetVoltage(),
            Component = GetComponent(cpu.CpuReport)
        };
    }

    public GpuChipDto GetChip(IHwInfoDescriptor gpu)
    {
        // The driver comes from the log repository's adapter whose description equals the card
        // name ignoring case, so "Card A" matches "CARD A"; the first match wins and no match
        // leaves Driver null.
        var adapter = _repositoryFactory.GetLogRepository().GetGpus()
            .FirstOrDefault(item => string.Equals(item.Description, gpu.Name, StringComparison.OrdinalIgnoreCase));
        return new GpuChipDto
        {
            Name = gpu.Name,
            VendorName = gpu.GetManufacturer(),
            Bios = gpu.GetFirmwareVersion(),
            Chipset = gpu.GetModelName(),
            ChipsetCodeName = gpu.GetCodename(),
            Memory = gpu.GetDescription(),
            TotalMemory = gpu.GetFrequency(),
            Driver = adapter?.GetDriverVersion(),
            Component = GetComponent(gpu.Component)
        };
    }

    public GpuInfosDto GetGpuInfos()
    {
        // Select(GetChip) picks the overload matching the element type, and ToList runs it for
        // every component right away, querying the log repository's adapters once per card.
        return new GpuInfosDto { Gpus = _repositoryFactory.GetScheduleRepository().GetComponents().Select(GetChip).ToList() };
    }

    public MemoryInfosDto GetMemoryInfos()
    {
        var memory = _repositoryFactory.GetLicenseRepository();
        // Size is the physical memory figure cast explicitly to int; the other values are passed
        // through unchanged, and each stick goes through GetMemoryModule.
        return new MemoryInfosDto
        {
            Size = (int)memory.GetPhysicalMemoryMiB(),
            Timings = memory.GetTimings(),
            Frequency = memory.GetFrequency(),
            TCl = memory.GetTCl(),
            TRcd = memory.GetTRcd(),
            TRp = memory.GetTRp(),
            TRas = memory.GetTRas(),
            TRdRdSc = memory.GetTRdRdSc(),
            TRdRdScl = memory.GetTRdRdScl(),
            TRdRdScDlr = memory.GetTRdRdScDlr(),
            TRdRdSd = memory.GetTRdRdSd(),
            TRdRdDd = memory.GetTRdRdDd(),
            TWrWrSc = memory.GetTWrWrSc(),
            TWrWrScl = memory.GetTWrWrScl(),
            TWrWrScDlr = memory.GetTWrWrScDlr(),
            TWrWrSd = memory.GetTWrWrSd(),
            TWrWrDd = memory.GetTWrWrDd(),
            TRdWrScL = memory.GetTRdWrScL(),
            TRdWrScDlr = memory.GetTRdWrScDlr(),
            TRdWr = memory.GetTRdWr(),
            TRdWrSd = memory.GetTRdWrSd(),
            TRdWrDd = memory.GetTRdWrDd(),
            TWrRd = memory.GetTWrRd(),
            TWrRdScL = memory.GetTWrRdScL(),
            TWrRdScDlr = memory.GetTWrRdScDlr(),
            TWrRdSd = memory.GetTWrRdSd(),
            TWrRdDd = memory.GetTWrRdDd(),
            TRrd = memory.GetTRrd(),
            TRtp = memory.GetTRtp(),
            TWtp = memory.GetTWtp(),
            TWr = memory.GetTWr(),
            TRc = memory.GetTRc(),
            TRfc = memory.GetTRfc(),
            TFaw = memory.GetTFaw(),
            CommandRate = memory.GetCommandRate(),
            MemoryChannelsSupported = memory.GetMemoryChannelsSupported(),
            MemoryChannelsActive = memory.GetMemoryChannelsActive(),
            Type = memory.Type,
            MemorySticks = memory.GetItems().Select(GetMemoryModule).ToList()
        };
    }

    public MemoryModuleDto GetMemoryModule(IMemoryModuleInfo module)
    {
        // A module's Component is built here directly from its own sections, not through
        // GetComponent, so its version, node name and sub-components stay unset.
        return new MemoryModuleDto
        {
            ModuleNumber = module.GetIndex(),
            Type = module.Type,
            Ecc = module.IsEcc(),
            BaseSpeed = module.GetSpeed(),
            Name = module.Name,
            Size = module.GetCapacity(),
            PartNumber = module.GetFormFactor(),
            Component = new HwInfoComponentDto { Name = module.Name, Sections = module.GetSections().Select(GetSection).ToList() }
        };
    }

    public MotherboardInfosDto GetMotherboardInfos()
    {
        var board = _repositoryFactory.GetSettingsRepository();
        return new MotherboardInfosDto
        {
            Name = board.Name,
            BiosVersion = board.GetSectionVendor(),
            BiosDate = board.GetSectionRevision(),
            Component = GetComponent(board.HwInfo)
        };
    }

    private static HwInfoComponentDto GetComponent(HardwareComponent component)
    {
        // A null component maps to null, which also covers null children met during the recursion.
        if (component == null)
        {
            return null;
        }

        // SubComponents recurses through GetChildren, so the whole subtree below the component is
        // copied, one DTO per node.
        return new HwInfoComponentDto
        {
            HwInfoVersion = component.GetSummary(),
            Name = component.GetText(),
            NodeName = component.Name,
            Sections = component.GetSections().Select(GetSection).ToList(),
            SubComponents = component.GetChildren().Select(GetComponent).ToList()
        };
    }

    private static HwInfoComponentSectionDto GetSection(HwInfoComponentSection section)
    {
        // Properties are copied field by field into new DTOs and Flags into a new list, so the
        // result shares no list with the source section.
        return new HwInfoComponentSectionDto
        {
            Name = section.Name,
            Properties = section.Properties.Select(property => new HwInfoComponentPropertyDto { Entry = property.Entry, Description = property.Description, PropertyType = property.PropertyType }).ToList(),
            Flags = section.Flags.ToList()
        };
    }
}
