/*
 * Sensor selection contract holding square graph view models, a read-only row count and a settable
 * list of CPU core usage sensors.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

public interface ISquareGraphHost : ISensorSelection, INotifyPropertyChanged
{
    ObservableCollection<ISensorViewModel> SquareGraphUserControlViewModels { get; set; }

    int RowCount { get; }

    List<ISensor> CpuCoreUsageSensors { get; set; }
}
