/*
 * Holds one mutable list of MemoryBenchmarkTest, which starts empty; the getter returns that same
 * list instance, not a copy.
 */
using System.Collections.Generic;

public sealed class ItemListHolder
{
    private List<MemoryBenchmarkTest> _items;

    public ItemListHolder()
    {
        SetItems(new List<MemoryBenchmarkTest>());
    }

    public List<MemoryBenchmarkTest> GetItems()
    {
        return _items;
    }

    public void SetItems(List<MemoryBenchmarkTest> items)
    {
        _items = items;
    }
}
