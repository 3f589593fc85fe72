/*
 * Titled, bindable property group loaded from one ITestItem.
 */
using System.ComponentModel;

public interface IStorageItemViewModel : ITitledPropertyGroup, INotifyPropertyChanged
{
    void Load(ITestItem item);
}
