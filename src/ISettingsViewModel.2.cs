/*
 * Settings area contract grouping three child view models: general, monitoring, and stress stop
 * settings, the latter exposed as SecuritySettingsUserControlViewModel.
 */
using System.ComponentModel;

public interface ISettingsViewModel : AreaViewModel, INotifyPropertyChanged
{
    GeneralSettingsViewModel GeneralSettingsUserControlViewModel { get; }

    IMonitoringSettingsViewModel MonitoringSettingsUserControlViewModel { get; }

    IStressStopSettingsViewModel SecuritySettingsUserControlViewModel { get; }
}
