/*
 * Bindable, updatable contract pairing a list of core usage sensors with a collection of square
 * graph view models and a read-only RowCount.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

public interface ICpuCoreUsageViewModel : IUpdatableItem, INotifyPropertyChanged
{
    ObservableCollection<ISensorViewModel> SquareGraphUserControlViewModels { get; set; }

    int RowCount { get; }

    List<ISensorItem> CpuCoreUsageSensors { get; set; }
}
