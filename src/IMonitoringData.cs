/*
 * Contract for shared monitoring data. It holds sensor and CPU core usage lists, recorded time
 * stamps, a temperature alert threshold with its enable flag, and a flag for pausing updates.
 * Handlers of SensorMonitor2 delegate types attach and detach through paired Add and Remove
 * methods. Refresh, RecordTime, SetAlert and Clear change the state, and DelayAsync returns an
 * awaitable delay in milliseconds.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

public interface IMonitoringData : INotifyPropertyChanged
{
    List<ISensorData> Sensors { get; }

    List<ISensorData> CpuCoreUsageSensors { get; }

    List<double> RecordedTime { get; }

    int TemperatureAlertValue { get; set; }

    bool IsTemperatureAlertValueEnabled { get; set; }

    bool PauseMonitoringUpdates { get; set; }

    void Clear();

    Task DelayAsync(int milliseconds);

    void AddSensorHandler(SensorMonitor2.TemperatureAlertHandler handler);

    void RemoveSensorHandler(SensorMonitor2.TemperatureAlertHandler handler);

    void AddReadingHandler(SensorMonitor2.StatusChangedHandler handler);

    void RemoveReadingHandler(SensorMonitor2.StatusChangedHandler handler);

    void AddUpdateHandler(SensorMonitor2.SensorChangedHandler handler);

    void RemoveUpdateHandler(SensorMonitor2.SensorChangedHandler handler);

    void Refresh();

    void RecordTime(long time);

    void SetAlert(bool alert, long time);
}
