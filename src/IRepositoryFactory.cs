/// <summary>
/// Access point for the repositories and providers, a session GUID, and a Shutdown call.
/// </summary>
public interface IRepositoryFactory
{
    ISystemInfoProvider GetSystemInfoProvider();
    IComponentProvider GetScheduleRepository();
    
    ISettingsRepository GetSettingsRepository();
    IBenchmarkCounters GetLicenseRepository();
    
    IItemsProvider GetLogRepository();
    ISensorMonitor GetHardwareRepository();
    
    System.Guid GetSessionId();
    void Shutdown();
}
