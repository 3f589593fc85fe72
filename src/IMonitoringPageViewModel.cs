/*
 * Monitoring page contract: a sensor filter view model and a graph/table view model. Each
 * sensor-class tab (temperature, voltage, fan, power, current, frequency, usage, other, all) has a
 * Visibility and a label. It also has display-mode and selected-class settings and a reset-min-max
 * command.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;

public interface IMonitoringPageViewModel : INotifyPropertyChanged
{
    ISensorFilterViewModel MonitoringTableConfigUserControlViewModel { get; }
    IMonitoringGraphTableViewModel GraphTableUserControlViewModel { get; }

    /// <summary>
    /// Every tab Visibility is read-only and typed as Visibility rather than bool, so each binds
    /// directly.
    /// </summary>
    Visibility IsTemperatureTabVisible { get; }
    Visibility IsVoltageTabVisible { get; }
    Visibility IsFanTabVisible { get; }
    Visibility IsPowerTabVisible { get; }
    Visibility IsCurrentTabVisible { get; }
    Visibility IsFrequencyTabVisible { get; }
    Visibility IsUsageTabVisible { get; }
    Visibility IsOtherTabVisible { get; }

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
    string GraphLabel { get; }
    string GraphTableLabel { get; }
    string TableLabel { get; }

    string ActionsTitle { get; }
    string ResetMinMaxTitle { get; }

    ICommand ResetMinMaxCommand { get; }
    string LayoutTitle { get; }

    /// <summary>
    /// The only settable tab-related value here; the per-tab Visibility properties have no setters.
    /// </summary>
    SensorClass SelectedSensorClass { get; set; }

    Visibility IsAllTabVisible { get; }
    string AllLabel { get; }
}
