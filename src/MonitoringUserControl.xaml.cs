/// <summary>
/// Test run settings holding a monitoring on/off flag and sensor item store.
/// </summary>
public sealed class MonitoringSettings : TestRun, IRealTimeMonitoringViewModel, ITestExecution
{
    public bool IsMonitoringEnabled { get; set; }
    public ISensorItemsStore RealTimeMonitoring { get; set; }
}
