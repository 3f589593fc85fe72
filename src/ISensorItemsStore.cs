/*
 * Gets, or replaces as a whole, a list of sensor graph items.
 */
using System.Collections.Generic;

public interface ISensorItemsStore
{
    List<ISensorGraphItem> GetItems();

    void SetItems(List<ISensorGraphItem> items);
}
