/// <summary>
/// Mutable value type of five public unsigned 64-bit fields, with no methods.
/// </summary>
public struct CpuTimeSample
{
    public ulong Sample1;

    public ulong Sample2;

    public ulong Sample3;

    public ulong Sample4;

    public ulong Sample5;
}
