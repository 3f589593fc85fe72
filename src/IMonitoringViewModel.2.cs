/*
 * Bindable monitoring page contract: one Visibility and one label per sensor category tab plus an
 * All tab, a settable selected SensorClass and display mode, child filter and table/graph view
 * models, and a reset min/max command.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;

public interface IMonitoringViewModel : INotifyPropertyChanged
{
    ISensorFilterViewModel MonitoringTableConfigUserControlViewModel { get; }

    IMonitoringTableGraphViewModel GraphTableUserControlViewModel { get; }

    Visibility IsTemperatureTabVisible { get; }

    Visibility IsVoltageTabVisible { get; }

    Visibility IsFanTabVisible { get; }

    Visibility IsPowerTabVisible { get; }

    Visibility IsCurrentTabVisible { get; }

    Visibility IsFrequencyTabVisible { get; }

    Visibility IsUsageTabVisible { get; }

    Visibility IsOtherTabVisible { get; }

    /// <summary>
    /// Shares its name with IMonitoringTableGraphViewModel.DoUpdate, but this contract declares no
    /// link between them.
    /// </summary>
    bool DoUpdate { get; set; }

    MonitoringDisplayModeEnum MonitoringDisplayMode { get; set; }

    string MonitoringLabel { get; }

    string TemperatureLabel { get; }

    string VoltageLabel { get; }

    string PowerLabel { get; }

    string FanLabel { get; }

    string ClockLabel { get; }

    string CurrentLabel { get; }

    string UsageLabel { get; }

    string OtherLabel { get; }

    string GraphTableLabel { get; }

    string GraphLabel { get; }

    string TableLabel { get; }

    string ActionsTitle { get; }

    string ResetMinMaxTitle { get; }

    /// <summary>
    /// Command labelled by ResetMinMaxTitle above.
    /// </summary>
    ICommand ResetMinMaxCommand { get; }

    string LayoutTitle { get; }

    /// <summary>
    /// Settable, unlike the per-tab Visibility values, which are all read-only.
    /// </summary>
    SensorClass SelectedSensorClass { get; set; }

    Visibility IsAllTabVisible { get; }

    string AllLabel { get; }
}
