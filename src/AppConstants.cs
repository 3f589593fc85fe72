// The program's constants class AppConstants, which is not in the repository: only the members the code uses, each
// value being its own name.
public static class AppConstants
{
    public const string CpuCore = nameof(CpuCore);
    public const string CpuCoreIa = nameof(CpuCoreIa);
    public const string CpuCores = nameof(CpuCores);
    public const string GpuKeyword = nameof(GpuKeyword);
    public const string GraphicsCard = nameof(GraphicsCard);
    public const string None = nameof(None);
    public const string PackageSpecified = nameof(PackageSpecified);
    public const string PhysicalMemKeyword = nameof(PhysicalMemKeyword);
    public const string SystemName = nameof(SystemName);
    public const string UsageSensorSuffix = nameof(UsageSensorSuffix);
    public const string VirtualMemKeyword = nameof(VirtualMemKeyword);
    public const string VulkanKeyword = nameof(VulkanKeyword);
}
