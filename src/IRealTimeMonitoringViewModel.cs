/*
 * Test execution view model with a settable sensor store and a monitoring switch.
 */
using System.ComponentModel;

public interface IRealTimeMonitoringViewModel : ITestExecution, INotifyPropertyChanged
{
    ISensorItemsStore RealTimeMonitoring { get; set; }

    bool IsMonitoringEnabled { get; set; }
}
