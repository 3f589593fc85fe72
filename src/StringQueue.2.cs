/*
 * Keeps strings in first-in, first-out order in a List. Dequeue returns null when the queue is
 * empty. RemoveAt(0) shifts the remaining items, so each dequeue costs time in proportion to the
 * count.
 */
using System.Collections.Generic;

public sealed class StringQueue
{
    private readonly List<string> _items = new List<string>();

    public void Enqueue(string item)
    {
        _items.Add(item);
    }

    public string Dequeue()
    {
        if (_items.Count == 0)
            return null;

        var item = _items[0];
        _items.RemoveAt(0);
        return item;
    }

    public int GetCount()
    {
        return _items.Count;
    }
}
