/*
 * Stores a list of sensor graph items; the constructor installs an empty list, and SetItems
 * replaces it by reference.
 */
using System.Collections.Generic;

public sealed class ItemListViewModel : ISensorItemsStore
{
    private List<ISensorGraphItem> _items;

    public ItemListViewModel()
    {
        SetItems(new List<ISensorGraphItem>());
    }

    public List<ISensorGraphItem> GetItems()
    {
        return _items;
    }

    public void SetItems(List<ISensorGraphItem> items)
    {
        _items = items;
    }
}
