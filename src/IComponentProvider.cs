/*
 * Contract exposing a list of hardware info descriptors plus a parameterless Refresh call.
 */
using System.Collections.Generic;

public interface IComponentProvider
{
    List<IHwInfoDescriptor> GetComponents();

    void Refresh();
}
