/// <summary>
/// Watches one indexed shared-memory channel and turns each signal into change events. It compares
/// the newly read buffer with the one kept from the last signal and stores the new one. It then
/// raises up to three events in a fixed order: the growth of Third, then the new values of First
/// and Fourth. Dispatch must run first, since it records the index that every event carries and
/// opens the channel.
/// </summary>
public sealed class CounterDeltaTracker : SharedMemoryChannel<Block64, LinpackBuffer>, IViewFactory, IBoundedValue<Block64, LinpackBuffer>
{
    private int _index;

    public CounterDeltaTracker(IEventSubscriptionHost host) : base(host)
    {
    }

    public override void Dispatch(int index)
    {
        this._index = index;
        this.CreateChannel(string.Format(ResourceStrings.GetString(1375904875), index), string.Format(ResourceStrings.GetString(1375904899), index));
    }

    public override void OnSignalReceived()
    {
        LinpackBuffer previous = this.GetSecondValue();
        LinpackBuffer current = this.ReadResponse();
        this.SetSecondValue(current);

        // Example: Third going from 10 to 14 reports 4, while an unchanged Third raises nothing.
        ulong delta = current.Third - previous.Third;
        if (delta > 0)
        {
            SharedMemoryEventArgs deltaArgs = new SharedMemoryEventArgs();
            deltaArgs.gai(this._index);
            deltaArgs.Name = ResourceStrings.GetString(1375898380);
            deltaArgs.gak(delta);
            this.RaiseReceived(deltaArgs);
        }

        if (current.First != previous.First)
        {
            SharedMemoryEventArgs firstArgs = new SharedMemoryEventArgs();
            firstArgs.gai(this._index);
            firstArgs.Name = ResourceStrings.GetString(1375904955);
            firstArgs.gak(current.First);
            this.RaiseReceived(firstArgs);
        }

        if (current.Fourth != previous.Fourth)
        {
            SharedMemoryEventArgs fourthArgs = new SharedMemoryEventArgs();
            fourthArgs.gai(this._index);
            fourthArgs.Name = ResourceStrings.GetString(1375905775);
            fourthArgs.gak(current.Fourth);
            this.RaiseReceived(fourthArgs);
        }
    }
}
