/*
 * Bindable state for a sensor monitoring view: the sensor item list, an optional nested
 * graph-table view model, the selected sensor class and display mode, an update flag, per-class
 * tab visibilities and labels. It matches the monitoring panel contract, but it holds the sensors
 * itself and has no reset command.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;

#pragma warning disable 1591

public interface ISensorMonitoringViewModel : INotifyPropertyChanged {
    List<ISensorItem> Sensors { get; set; }
    /// <summary>
    /// Nullable here, so this view may exist without a graph-table child.
    /// </summary>
    IMonitoringTableGraphViewModel? GraphTableUserControlViewModel { get; }
    SensorClass SelectedSensorClass { get; set; }
    MonitoringDisplayModeEnum MonitoringDisplayMode { get; set; }
    bool DoUpdate { get; set; }
    Visibility IsAllTabVisible { get; }
    Visibility IsTemperatureTabVisible { get; }
    Visibility IsVoltageTabVisible { get; }
    Visibility IsFanTabVisible { get; }
    Visibility IsPowerTabVisible { get; }
    Visibility IsCurrentTabVisible { get; }
    Visibility IsFrequencyTabVisible { get; }
    Visibility IsUsageTabVisible { get; }
    Visibility IsOtherTabVisible { get; }
    string MonitoringLabel { get; }
    string AllLabel { get; }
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
    string LayoutTitle { get; }
}
