/*
 * Configurable, bindable view model that adds only a monitoring label.
 */
using System.ComponentModel;

public interface IMonitoringOnlyViewModel : IConfigurable, INotifyPropertyChanged
{
    string MonitoringOnlyLabel { get; }
}
