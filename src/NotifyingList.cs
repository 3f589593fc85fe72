/*
 * List that raises events from its AddItem and ClearAll methods. Handlers are added and removed
 * through a compare-and-swap loop, so concurrent subscribers do not lose each other's changes. The
 * base List Add and Clear can still be called and raise nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;

public sealed class NotifyingList<T> : List<T>
{
    private EventHandler<ValueEventArgs> _itemAdded;
    private EventHandler<ValueEventArgs> _cleared;

    public NotifyingList()
    {
    }

    public void AddItemAddedHandler(EventHandler<ValueEventArgs> handler)
    {
        Update(ref this._itemAdded, current => (EventHandler<ValueEventArgs>)Delegate.Combine(current, handler));
    }

    public void RemoveItemAddedHandler(EventHandler<ValueEventArgs> handler)
    {
        Update(ref this._itemAdded, current => (EventHandler<ValueEventArgs>)Delegate.Remove(current, handler));
    }

    public void AddClearedHandler(EventHandler<ValueEventArgs> handler)
    {
        Update(ref this._cleared, current => (EventHandler<ValueEventArgs>)Delegate.Combine(current, handler));
    }

    public void RemoveClearedHandler(EventHandler<ValueEventArgs> handler)
    {
        Update(ref this._cleared, current => (EventHandler<ValueEventArgs>)Delegate.Remove(current, handler));
    }

    public void AddItem(T item)
    {
        // The handler list is copied once, so a concurrent removal cannot null it between the
        // check and the call. Handlers run before the item is added, so Count does not yet include
        // it.
        EventHandler<ValueEventArgs> handler = this._itemAdded;
        if (handler != null)
        {
            ValueEventArgs args = new ValueEventArgs();
            args.SetValue(item);
            handler(this, args);
        }

        base.Add(item);
    }

    public void ClearAll()
    {
        // Handlers receive null arguments and still see the old contents, since clearing happens
        // afterwards.
        this._cleared?.Invoke(this, null);
        base.Clear();
    }

    private static void Update(ref EventHandler<ValueEventArgs> field, Func<EventHandler<ValueEventArgs>, EventHandler<ValueEventArgs>> change)
    {
        EventHandler<ValueEventArgs> observed = field;
        EventHandler<ValueEventArgs> expected;
        do
        {
            expected = observed;
            // The swap succeeds only if no other thread replaced the field since it was read;
            // otherwise the change is recomputed from the newer value.
            observed = Interlocked.CompareExchange(ref field, change(expected), expected);
        }
        while (observed != expected);
    }
}
