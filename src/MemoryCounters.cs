/// <summary>
/// Plain value type that holds seven ulong counters in declaration order.
/// </summary>
public struct MemoryCounters
{
    public ulong Counter1;
    public ulong Counter2;
    public ulong Counter3;
    public ulong Counter4;
    public ulong Counter5;
    public ulong Counter6;
    public ulong Counter7;
}
