// The program's constants class TestNames, which is not in the repository: only the members the code uses, each
// value being its own name.
namespace LANDARA.Data.Schedule
{
    public static class TestNames
    {
        public const string CpuLandaraName = nameof(CpuLandaraName);
        public const string CpuLinpackName = nameof(CpuLinpackName);
        public const string Gpu3DName = nameof(Gpu3DName);
        public const string GpuMemtestName = nameof(GpuMemtestName);
        public const string MemtestName = nameof(MemtestName);
        public const string PowerSupplyName = nameof(PowerSupplyName);
    }
}
