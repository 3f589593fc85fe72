/*
 * Bindable state for the sensor monitoring panel: the selected sensor class tab, whether each
 * class tab is shown, the display layout (graph, table or both, going by the labels), whether
 * updates run, and a command to reset min/max values. Tab visibilities are WPF Visibility values,
 * so the view can bind them without a converter.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;

#pragma warning disable 1591

public interface IMonitoringPanelViewModel : INotifyPropertyChanged {
    IMonitoringTableGraphViewModel GraphTableUserControlViewModel { get; }
    Visibility IsAllTabVisible { get; }
    Visibility IsTemperatureTabVisible { get; }
    Visibility IsVoltageTabVisible { get; }
    Visibility IsFanTabVisible { get; }
    Visibility IsPowerTabVisible { get; }
    Visibility IsCurrentTabVisible { get; }
    Visibility IsFrequencyTabVisible { get; }
    Visibility IsUsageTabVisible { get; }
    Visibility IsOtherTabVisible { get; }
    SensorClass SelectedSensorClass { get; set; }
    MonitoringDisplayModeEnum MonitoringDisplayMode { get; set; }
    bool DoUpdate { get; set; }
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
    ICommand ResetMinMaxCommand { get; }
}
