/*
 * An IAsyncExecutable that also accepts a list of selected indices.
 */
using System.Collections.Generic;

public interface ISelectionUpdatable : IAsyncExecutable
{
    void SetSelectedIndices( List<int> indices );
}
