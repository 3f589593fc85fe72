/// <summary>
/// Reads a record from an indexed shared-memory channel and raises OnDataReceived for the changes
/// since the previous read. SetIndex must run first: it stores the column index and opens the
/// channel with two names formatted from that index. ClearValues then swaps the stored record for a
/// fresh read and raises up to three events.
/// </summary>
public sealed class CounterDeltaCollector : SharedMemoryChannel<RegisterBlock10, TimingBuffer>, GpuBackend, IDeltaSource<RegisterBlock10, TimingBuffer>
{
    private int _index;

    public CounterDeltaCollector(CollectorContext context) : base(context)
    {
    }

    public override void SetIndex(int index)
    {
        _index = index;
        Open(string.Format(StringResolver.ResolveString(-406599336), index), string.Format(StringResolver.ResolveString(-406599300), index));
    }

    public override void ClearValues()
    {
        var previous = GetSecondValue();
        var current = ReadSecond();
        SetSecondValue(current);

        // Unsigned subtraction: if Word1 went down, the result wraps to a large value and is still
        // reported, because only a zero delta is skipped.
        ulong delta = current.Word1 - previous.Word1;
        if (delta > 0ul)
        {
            var deltaArgs = new TestEventArgs();
            deltaArgs.SetColumn(_index);
            deltaArgs.Name = StringResolver.ResolveString(-406592408);
            deltaArgs.SetSize(delta);
            OnDataReceived(deltaArgs);
        }

        // Word3 and Word4 are reported as their new absolute values, not as differences, and only
        // when they changed since the previous read.
        if (current.Word3 != previous.Word3)
        {
            var word3Args = new TestEventArgs();
            word3Args.SetColumn(_index);
            word3Args.Name = StringResolver.ResolveString(-406592345);
            word3Args.SetSize(current.Word3);
            OnDataReceived(word3Args);
        }

        if (current.Word4 != previous.Word4)
        {
            var word4Args = new TestEventArgs();
            word4Args.SetColumn(_index);
            word4Args.Name = StringResolver.ResolveString(-406599360);
            word4Args.SetSize(current.Word4);
            OnDataReceived(word4Args);
        }
    }
}
