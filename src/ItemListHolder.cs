/*
 * Holds one replaceable list of BenchmarkResult, starting empty; GetItems returns the held list
 * itself, so callers can change it.
 */
using System.Collections.Generic;

public sealed class ItemListHolder
{
    private List<BenchmarkResult> items;

    public ItemListHolder()
    {
        SetItems(new List<BenchmarkResult>());
    }

    public List<BenchmarkResult> GetItems()
    {
        return items;
    }

    public void SetItems(List<BenchmarkResult> items)
    {
        this.items = items;
    }
}
