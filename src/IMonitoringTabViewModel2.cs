/*
 * Bindable monitoring tabs with a collection of sensor tab view models and a settable selection.
 * It also holds a card title, a core usage graph host and a settable sensor list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

public interface IMonitoringTabViewModel2 : INotifyPropertyChanged
{
    ObservableCollection<ISensorTabViewModel> TabItems { get; }

    ISensorTabViewModel SelectedTabItemUserControlViewModel { get; set; }

    string CardTitle { get; }

    ISquareGraphHost CpuCoreUsageUserControlViewModel { get; }

    List<ISensor> Sensors { get; set; }
}
