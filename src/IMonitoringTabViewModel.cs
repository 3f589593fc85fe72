/*
 * Header view model contract for a monitoring tab, with a panel view model, a title and a settable
 * area visibility flag.
 */
using System.ComponentModel;

public interface IMonitoringTabViewModel : IHeaderViewModel, INotifyPropertyChanged
{
    IMonitoringPanelViewModel MonitoringAreaMonitoringUserControlViewModel { get; }

    string MonitoringTitle { get; }

    bool IsAreaVisible { get; set; }
}
