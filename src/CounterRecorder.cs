/// <summary>
/// Turns counter snapshots read from a shared-memory channel into TestEventArgs events, each tagged
/// with the index given to SetIndex. SetIndex also opens the channel under names built from that
/// index. Each ClearValues call reads the current snapshot, stores it as the new previous one, and
/// compares the two. A rise in Word3 raises Counter3 with the difference (100 to 130 gives 30). Any
/// change in Word1 or Word4 raises Counter1 or Counter4 with the new value.
/// </summary>
public sealed class CounterRecorder : SharedMemoryChannel<CpuCounters, StressBuffer>, Gpu3dTestEngine, IDeltaSource<CpuCounters, StressBuffer>
{
    private int _index;

    public CounterRecorder(CollectorContext context) : base(context)
    {
    }

    public override void SetIndex(int index)
    {
        _index = index;
        Open(string.Format("CounterData{0}", index), string.Format("CounterEvent{0}", index));
    }

    public override void ClearValues()
    {
        var previous = GetSecondValue();
        var current = ReadSecond();
        SetSecondValue(current);

        var delta = current.Word3 - previous.Word3;
        if (delta > 0ul)
        {
            var deltaArgs = new TestEventArgs();
            deltaArgs.SetColumn(_index);
            deltaArgs.Name = "Counter3";
            deltaArgs.SetSize(delta);
            OnDataReceived(deltaArgs);
        }

        if (current.Word1 != previous.Word1)
        {
            var word1Args = new TestEventArgs();
            word1Args.SetColumn(_index);
            word1Args.Name = "Counter1";
            word1Args.SetSize(current.Word1);
            OnDataReceived(word1Args);
        }

        if (current.Word4 != previous.Word4)
        {
            var word4Args = new TestEventArgs();
            word4Args.SetColumn(_index);
            word4Args.Name = "Counter4";
            word4Args.SetSize(current.Word4);
            OnDataReceived(word4Args);
        }
    }
}
