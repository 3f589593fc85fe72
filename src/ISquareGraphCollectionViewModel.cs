/*
 * Bindable grid of sensor graph view models with a row count, an update toggle and a sensor class
 * filter; Update hands in the sensor list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Models.SysInfo;

public interface ISquareGraphCollectionViewModel : INotifyPropertyChanged
{
    ObservableCollection<ISensorGraphViewModel> OxyGraphSingleLineUserControlViewModels { get; set; }

    bool DoUpdate { get; set; }

    int RowCount { get; }

    SensorClass FilterSensorClass { get; set; }

    void Update(List<ISensorItem> sensors);
}
