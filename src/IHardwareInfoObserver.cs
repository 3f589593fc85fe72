/// <summary>
/// Async executable that refreshes from a real-time monitoring view model.
/// </summary>
public interface IHardwareInfoObserver : IAsyncExecutable
{
    void Refresh(IRealTimeMonitoringViewModel monitoring);
}
