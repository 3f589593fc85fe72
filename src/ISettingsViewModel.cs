/*
 * Contract that groups the general, monitoring and security settings page view models under one
 * change-notifying object.
 */
using System.ComponentModel;

public interface ISettingsViewModel : INotifyPropertyChanged
{
    IGeneralSettingsPage GeneralSettingsUserControlViewModel { get; }

    IMonitoringSettingsViewModel MonitoringSettingsUserControlViewModel { get; }

    ISecuritySettingsViewModel SecuritySettingsUserControlViewModel { get; }
}
