/*
 * Source of graphics adapter entries plus one graphics card summary.
 */
using System.Collections.Generic;

public interface IItemsProvider
{
    List<AdapterInfoBase> GetGpus();

    GraphicCardInfo GetSummary();
}
