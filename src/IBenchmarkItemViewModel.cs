/*
 * Titled, bindable property group filled from one memory module and an index.
 */
using System.ComponentModel;

public interface IBenchmarkItemViewModel : ITitledPropertyGroup, INotifyPropertyChanged
{
    void AddItems(IMemoryModuleInfo module, int index);
}
