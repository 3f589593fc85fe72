// The program's constants class Constants, which is not in the repository: only the members the code uses, each
// value being its own name.
public static class Constants
{
    public const string AllocatedMemSharedMemString = nameof(AllocatedMemSharedMemString);
    public const string AppNameUnderline = nameof(AppNameUnderline);
    public const string CycleSharedMemString = nameof(CycleSharedMemString);
    public const string ErrorSharedMemString = nameof(ErrorSharedMemString);
    public const string ResourceAssemblyName = nameof(ResourceAssemblyName);
    public const string TestStatVersion = nameof(TestStatVersion);
    public const string Vram_LandaraVram = nameof(Vram_LandaraVram);
    public const string Vram_x64 = nameof(Vram_x64);
    public const string VramArguments = nameof(VramArguments);
}
