/*
 * Holds an observable collection of single-line sensor graph view models, a row count, a
 * sensor-class filter and a DoUpdate flag. UpdateSensors takes a sensor list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Models.SysInfo;

public interface ISensorGraphCollectionViewModel : INotifyPropertyChanged
{
    ObservableCollection<ISensorGraphSingleLineViewModel> OxyGraphSingleLineUserControlViewModels { get; set; }
    bool DoUpdate { get; set; }
    int RowCount { get; }
    SensorClass FilterSensorClass { get; set; }

    void UpdateSensors( List<ISensor> sensors );
}
