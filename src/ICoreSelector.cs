/*
 * A dialog launcher that also accepts a list of core ids to apply.
 */
using System.Collections.Generic;

#pragma warning disable 1591

public interface ICoreSelector : IDialogLauncher {
    void ApplyCoreList(List<int> coreIds);
}
