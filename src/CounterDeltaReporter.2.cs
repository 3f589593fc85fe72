/// <summary>
/// Reads a counter block from a shared-memory map guarded by a mutex, both named from an index, and
/// keeps the previous reading. Each ClearValues call compares a fresh read with that stored reading
/// and raises one data event per watched field that grew or changed, tagged with the index as its
/// column. SetIndex opens the named map and mutex, so it runs before any reads.
/// </summary>
public sealed class CounterDeltaReporter : SharedMemoryChannel<RegisterBlock7, MetricSnapshot>, IMetricReporter, IDeltaSource<RegisterBlock7, MetricSnapshot>
{
    private int _index;

    public CounterDeltaReporter(CollectorContext context) : base(context)
    {
    }

    public override void SetIndex(int index)
    {
        _index = index;
        // Names come from the index; for example, index 2 gives CounterMap2 and CounterMutex2.
        Open(string.Format("CounterMap{0}", index), string.Format("CounterMutex{0}", index));
    }

    public override void ClearValues()
    {
        // The stored snapshot is fetched before the new one replaces it, so the comparisons below
        // are against the last reading.
        MetricSnapshot previous = GetSecondValue();
        MetricSnapshot current = ReadSecond();
        SetSecondValue(current);

        // For example, a previous count of 3 and a current count of 5 report a size of 2. Equal
        // counts give 0 and raise no event.
        ulong delta = current.Value1 - previous.Value1;
        if (delta > 0ul)
        {
            var args = new TestEventArgs();
            args.SetColumn(_index);
            args.Name = "ram_error_count";
            args.SetSize(delta);
            OnDataReceived(args);
        }

        // Unlike the error count, these fields report the new value itself rather than a
        // difference. They fire on any change, up or down.
        if (current.Value2 != previous.Value2)
        {
            var args = new TestEventArgs();
            args.SetColumn(_index);
            args.Name = "memory_megabytes";
            args.SetSize(current.Value2);
            OnDataReceived(args);
        }

        if (current.Value0 != previous.Value0)
        {
            var args = new TestEventArgs();
            args.SetColumn(_index);
            args.Name = "pass_cycle";
            args.SetSize(current.Value0);
            OnDataReceived(args);
        }

        if (current.Value4 != previous.Value4)
        {
            var args = new TestEventArgs();
            args.SetColumn(_index);
            args.Name = "verification_hash";
            args.SetSize(current.Value4);
            OnDataReceived(args);
        }
    }
}
