/*
 * Adds a settable table width and column definition to the monitoring graph-table view model.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

public interface IGraphTableLayout : IMonitoringTableGraphViewModel, INotifyPropertyChanged {
    GridLength TableSize { get; set; }
    ColumnDefinition TableColumn { get; set; }
}
