/// <summary>
/// Watches one indexed shared-memory channel and turns each signal into change events. On every
/// signal it reads the current block, stores it as the new baseline and compares it with the
/// previous block. Slot1 is reported as the increase since the last read, while Slot2, Slot0 and
/// Slot4 are reported with their new value whenever they differ. Dispatch must run first so that
/// the channel exists and the index stamped on each event is set.
/// </summary>
public sealed class CounterDiffCollector : SharedMemoryChannel<MemoryCounters, SmallBlock>, ISharedMemory, IBoundedValue<MemoryCounters, SmallBlock>
{
    private int channelIndex;
    
    public CounterDiffCollector(IEventSubscriptionHost host)
        : base(host)
    {
    }
    
    public override void Dispatch(int index)
    {
        channelIndex = index;
        CreateChannel(string.Format(ResourceStrings.GetString(1375905709), index), string.Format(ResourceStrings.GetString(1375905735), index));
    }
    
    public override void OnSignalReceived()
    {
        SmallBlock previous = GetSecondValue();
        SmallBlock current = ReadResponse();
        // The baseline is replaced before any event is raised, so each change is reported once and
        // the next signal compares against this block.
        SetSecondValue(current);
        // Example: Slot1 going from 10 to 15 raises one event with value 5, and an unchanged Slot1
        // raises none.
        var num = current.Slot1 - previous.Slot1;
        if (num > 0UL)
        {
            var slot1Args = new SharedMemoryEventArgs();
            slot1Args.SetChannelIndex(channelIndex);
            slot1Args.Name = ResourceStrings.GetString(1375898380);
            slot1Args.SetValue(num);
            RaiseReceived(slot1Args);
        }

        // Unlike Slot1, these slots carry the new value itself rather than a difference.
        if (current.Slot2 != previous.Slot2)
        {
            var slot2Args = new SharedMemoryEventArgs();
            slot2Args.SetChannelIndex(channelIndex);
            slot2Args.Name = ResourceStrings.GetString(1375905761);
            slot2Args.SetValue(current.Slot2);
            RaiseReceived(slot2Args);
        }

        if (current.Slot0 != previous.Slot0)
        {
            var slot0Args = new SharedMemoryEventArgs();
            slot0Args.SetChannelIndex(channelIndex);
            slot0Args.Name = ResourceStrings.GetString(1375898253);
            slot0Args.SetValue(current.Slot0);
            RaiseReceived(slot0Args);
        }

        if (current.Slot4 != previous.Slot4)
        {
            var slot4Args = new SharedMemoryEventArgs();
            slot4Args.SetChannelIndex(channelIndex);
            slot4Args.Name = ResourceStrings.GetString(1375905775);
            slot4Args.SetValue(current.Slot4);
            RaiseReceived(slot4Args);
        }
    }
}
