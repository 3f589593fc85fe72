/*
 * Combines a sensor table and a sensor graph collection in a grid. The first and second row
 * heights and column widths are settable GridLengths, and the first row and column also have max
 * sizes. It adds a display mode, a sensor-class filter and a DoUpdate flag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using SelneVel.ViewModels.Monitoring;

public interface IMonitoringGraphTableViewModel : INotifyPropertyChanged
{
    MonitoringDisplayModeEnum MonitoringDisplayMode { get; set; }
    SensorClass SensorClassFilter { get; set; }
    int GridHeight { get; set; }
    int GridWidth { get; set; }
    int FirstRowMaxHeight { get; }
    int FirstColumnMaxWidth { get; }
    ISensorTableViewModel TableUserControlViewModel { get; }
    ISensorGraphCollectionViewModel OxyGraphSingleLineCollectionUserControlViewModel { get; }
    bool DoUpdate { get; set; }
    SensorFilterViewModel MonitoringTableConfig { get; set; }
    ISplitterViewModel MonitoringSizeProvider { get; set; }
    MonitoringTableGraphStyle MonitoringTableGraphStyle { get; set; }
    GridLength FirstRowHeight { get; set; }
    GridLength FirstColumnWidth { get; set; }
    GridLength SecondRowHeight { get; set; }
    GridLength SecondColumnWidth { get; set; }

    /// <summary>
    /// Passes the sensor list together with the style, splitter size provider and filter config in
    /// one call. Those three values also have their own setters above.
    /// </summary>
    void UpdateTableAndGraph( List<ISensor> sensors,
                              MonitoringTableGraphStyle style,
                              ISplitterViewModel sizeProvider,
                              SensorFilterViewModel config );
}
