/*
 * Holds a monitoring on/off flag and a store of real-time device series. Neither setter raises a
 * change notification itself, so bindings only see values present when they read.
 */
using System.ComponentModel;

public sealed class MonitoringSettings : PageCacheViewModel, ExecutionDto, ScheduleExecution, INotifyPropertyChanged
{
    private bool isMonitoringEnabled;

    private IDeviceSeriesStore realTimeMonitoring;

    public MonitoringSettings()
    {
    }

    public bool IsMonitoringEnabled
    {
        get
        {
            return isMonitoringEnabled;
        }
        set
        {
            isMonitoringEnabled = value;
        }
    }

    public IDeviceSeriesStore RealTimeMonitoring
    {
        get
        {
            return realTimeMonitoring;
        }
        set
        {
            realTimeMonitoring = value;
        }
    }
}
