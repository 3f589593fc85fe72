// The program's constants class PerfCounterNames, which is not in the repository: only the members the code uses, each
// value being its own name.
public static class PerfCounterNames
{
    public const string CpuAvgClock = nameof(CpuAvgClock);
    public const string CpuAvgTemperature = nameof(CpuAvgTemperature);
    public const string CpuThrottling = nameof(CpuThrottling);
    public const string CpuVoltage = nameof(CpuVoltage);
}
