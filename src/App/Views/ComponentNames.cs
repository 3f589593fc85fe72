// The program's constants class ComponentNames, which is not in the repository: only the members the code uses, each
// value being its own name.
namespace GarteVio.App_GlobalResources
{
    public static class ComponentNames
    {
        public const string Cpu = nameof(Cpu);
        public const string Gpu = nameof(Gpu);
    }
}
