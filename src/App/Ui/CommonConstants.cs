// The program's constants class CommonConstants, which is not in the repository: only the members the code uses, each
// value being its own name.
public static class CommonConstants
{
    public const string AllThreadsInDetect = nameof(AllThreadsInDetect);
    public const string AutoThreadMarker = nameof(AutoThreadMarker);
    public const string BigLITTLETestsMarker = nameof(BigLITTLETestsMarker);
    public const string CPUThreadMarker = nameof(CPUThreadMarker);
    public const string LITTLETestsMarker = nameof(LITTLETestsMarker);
    public const string LogicalThreadMarker = nameof(LogicalThreadMarker);
    public const string WithoutThreadInDetect = nameof(WithoutThreadInDetect);
}
