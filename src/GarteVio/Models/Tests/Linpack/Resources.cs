// The program's resource class Resources, which is not in the repository: only the members the code uses, each
// key's value being its own name.
namespace GarteVio.Infrastructure
{
    public static class Resources
    {
        public const string LandaraMem = nameof(LandaraMem);
        public const string LinpackAMD64 = nameof(LinpackAMD64);
        public const string LinpackV2012 = nameof(LinpackV2012);
        public const string LinpackV2019 = nameof(LinpackV2019);
        public const string LinpackV2021 = nameof(LinpackV2021);
    }
}
