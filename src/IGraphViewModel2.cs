/*
 * Contract for a monitoring graph view model. It holds a settable sensor list, a nested graph and
 * table view model, the selected sensor class, the display mode and a DoUpdate flag. Each sensor
 * category tab, plus an All tab, has its own Visibility property and label, and there are further
 * labels for layouts and actions.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;

public interface IGraphViewModel2 : INotifyPropertyChanged
{
    List<ISensor> Sensors { get; set; }

    IMonitoringGraphTableViewModel GraphTableUserControlViewModel { get; }

    /// <summary>
    /// Tab visibility is exposed as Visibility values rather than bools, so each tab element can
    /// bind to its property directly.
    /// </summary>
    Visibility IsAllTabVisible { get; }

    Visibility IsTemperatureTabVisible { get; }

    Visibility IsVoltageTabVisible { get; }

    Visibility IsFanTabVisible { get; }

    Visibility IsPowerTabVisible { get; }

    Visibility IsCurrentTabVisible { get; }

    Visibility IsFrequencyTabVisible { get; }

    Visibility IsUsageTabVisible { get; }

    Visibility IsOtherTabVisible { get; }

    /// <summary>
    /// Settable selection of the sensor category, alongside the settable display mode below.
    /// </summary>
    SensorClass SelectedSensorClass { get; set; }

    MonitoringDisplayModeEnum MonitoringDisplayMode { get; set; }

    /// <summary>
    /// Settable flag with the same name and type as ISensorSelection.DoUpdate.
    /// </summary>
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
}
