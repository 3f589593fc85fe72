/*
 * Bindable property collection refreshed from a MonitoringOnlyTestModel through Update.
 */
using System.ComponentModel;

public interface IOxyGraphCollectionViewModel : IPropertyCollection, INotifyPropertyChanged
{
    void Update(MonitoringOnlyTestModel model);
}
