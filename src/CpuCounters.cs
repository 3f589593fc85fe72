/// <summary>
/// Groups eight unsigned 64-bit counters as public fields in one value type.
/// </summary>
public struct CpuCounters
{
    public ulong Counter0;
    public ulong Counter1;
    public ulong Counter2;
    public ulong Counter3;
    public ulong Counter4;
    public ulong Counter5;
    public ulong Counter6;
    public ulong Counter7;
}
