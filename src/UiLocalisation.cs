// The program's resource class UiLocalisation, which is not in the repository: only the members the code uses, each
// key's value being its own name.
public static class UiLocalisation
{
    public const string ColCore = nameof(ColCore);
    public const string ColDeviceType = nameof(ColDeviceType);
    public const string ColMemory = nameof(ColMemory);
    public const string ComponentUsage = nameof(ComponentUsage);
    public const string Gpu = nameof(Gpu);
    public const string Monitor = nameof(Monitor);
}
