/*
 * Graph table view model contract that adds a settable WPF table size and column definition.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

public interface ITableViewModel : IMonitoringGraphTableViewModel, INotifyPropertyChanged
{
    GridLength TableSize { get; set; }

    ColumnDefinition TableColumn { get; set; }
}
