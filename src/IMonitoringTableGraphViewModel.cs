/*
 * Bindable layout contract combining a sensor table and a square graph collection: display mode,
 * sensor class filter, grid sizes and four GridLength values for two rows and two columns are
 * settable, and Update hands in sensors, style, size provider and filter settings in one call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using SelneVel.ViewModels.Monitoring;
using GridLength = System.Windows.GridLength;

public interface IMonitoringTableGraphViewModel : INotifyPropertyChanged
{
    MonitoringDisplayModeEnum MonitoringDisplayMode { get; set; }

    SensorClass SensorClassFilter { get; set; }

    int GridHeight { get; set; }

    int GridWidth { get; set; }

    int FirstRowMaxHeight { get; }

    int FirstColumnMaxWidth { get; }

    ISensorTableViewModel TableUserControlViewModel { get; }

    ISquareGraphCollectionViewModel OxyGraphSingleLineCollectionUserControlViewModel { get; }

    bool DoUpdate { get; set; }

    SensorFilterSettings MonitoringTableConfig { get; set; }

    ISplitterViewModel MonitoringSizeProvider { get; set; }

    MonitoringTableGraphStyle MonitoringTableGraphStyle { get; set; }

    GridLength FirstRowHeight { get; set; }

    GridLength FirstColumnWidth { get; set; }

    GridLength SecondRowHeight { get; set; }

    GridLength SecondColumnWidth { get; set; }

    void Update(List<ISensorItem> sensors, MonitoringTableGraphStyle style, ISplitterViewModel sizeProvider, SensorFilterSettings config);
}
