/*
 * Holds the live sensor list and its recorded times, and lets other code subscribe to
 * notifications through attach/detach pairs that use SensorMonitor2 delegate types. It also
 * controls the refresh interval, pausing, clearing or loading history, and statistic resets.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

#pragma warning disable 1591

public interface ISensorMonitor : INotifyPropertyChanged {
    List<ISensor> Sensors { get; }
    List<ISensor> CpuCoreUsageSensors { get; }

    List<double> RecordedTime { get; }

    #region temperature alert

    int TemperatureAlertValue { get; set; }

    bool IsTemperatureAlertValueEnabled { get; set; }

    #endregion

    bool PauseMonitoringUpdates { get; set; }

    void ClearHistory();
    /// <summary>
    /// The history length is given as a test duration in seconds.
    /// </summary>
    Task LoadHistoryAsync(int testDurationSeconds);
    /// <summary>
    /// Method names do not match handler kinds: the sensor pair takes temperature alerts, the core
    /// pair update completions, the value pair WHEA error changes.
    /// </summary>
    void AttachSensorObserver(SensorMonitor2.TemperatureAlertHandler handler);
    void DetachSensorObserver(SensorMonitor2.TemperatureAlertHandler handler);
    void AttachCoreObserver(SensorMonitor2.UpdateCompletedHandler handler);

    void DetachCoreObserver(SensorMonitor2.UpdateCompletedHandler handler);

    void AttachValueObserver(SensorMonitor2.WheaErrorChangedHandler handler);

    void DetachValueObserver(SensorMonitor2.WheaErrorChangedHandler handler);

    void ResetStatistics();

    void SetRefreshInterval(long delay);
    void RefreshSensors(bool offset, long delayOffset);
}
