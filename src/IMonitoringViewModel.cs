/*
 * Bindable monitoring screen with titles, a version string, per-sensor graph view models, and log
 * and progress child view models. StartMonitoring and StopMonitoring drive it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

public interface IMonitoringViewModel : INotifyPropertyChanged
{
    string MonitoringTitle { get; }

    ObservableCollection<ISensorGraphViewModel> OxyGraphSingleLineReportUserControlViewModels { get; }

    string TitleLabel { get; }

    string VersionStr { get; }

    ILogViewModel LogUserControlViewModel { get; }

    IProgressViewModel ProgressUserControlViewModel { get; }

    void StartMonitoring();

    void StopMonitoring();
}
