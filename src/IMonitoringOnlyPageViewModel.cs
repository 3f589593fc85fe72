/*
 * A minimal configurable page exposing one label, plus IConfigurable and PropertyChanged.
 */
using System.ComponentModel;

public interface IMonitoringOnlyPageViewModel : IConfigurable, INotifyPropertyChanged
{
    string MonitoringOnlyLabel { get; }
}
