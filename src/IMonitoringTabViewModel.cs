using System.ComponentModel;

public interface IMonitoringTabViewModel : IHeaderViewModel, INotifyPropertyChanged
{
    IMonitoringViewModel2 MonitoringAreaMonitoringUserControlViewModel { get; }

    string MonitoringTitle { get; }

    /// <summary>
    /// Settable area visibility, as on IAdvancedTestViewModel.
    /// </summary>
    bool IsAreaVisible { get; set; }
}
