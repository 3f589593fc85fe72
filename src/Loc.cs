// The program's resource class Loc, which is not in the repository: only the members the code uses, each
// key's value being its own name.
public static class Loc
{
    public const string Cpu = nameof(Cpu);
    public const string Gpu = nameof(Gpu);
    public const string Magnifier = nameof(Magnifier);
    public const string Memory = nameof(Memory);
    public const string Motherboard = nameof(Motherboard);
    public const string Other = nameof(Other);
    public const string PowerSupply = nameof(PowerSupply);
    public const string Storage = nameof(Storage);
    public const string System = nameof(System);
    public const string Test = nameof(Test);
    public const string TestMemoryAllocationError = nameof(TestMemoryAllocationError);
    public const string TestProcessCrashed = nameof(TestProcessCrashed);
    public const string TestRegisteredMemoryError = nameof(TestRegisteredMemoryError);
    public const string TestStopped = nameof(TestStopped);
}
