/// <summary>
/// Groups the general, monitoring and security settings view models into one object, so a single
/// settings page can bind to each section through its read-only property. It holds the instances it
/// was given and adds no behavior of its own.
/// </summary>
public sealed class SettingsViewModel2 : NotifyPropertyChangedBase, ISettingsViewModel
{
    public SettingsViewModel2(GeneralSettingsViewModel generalSettingsUserControlViewModel, IMonitoringSettingsViewModel monitoringSettingsUserControlViewModel, IStressStopSettingsViewModel securitySettingsUserControlViewModel)
    {
        GeneralSettingsUserControlViewModel = generalSettingsUserControlViewModel;
        MonitoringSettingsUserControlViewModel = monitoringSettingsUserControlViewModel;
        SecuritySettingsUserControlViewModel = securitySettingsUserControlViewModel;
    }

    public GeneralSettingsViewModel GeneralSettingsUserControlViewModel { get; }
    public IMonitoringSettingsViewModel MonitoringSettingsUserControlViewModel { get; }
    public IStressStopSettingsViewModel SecuritySettingsUserControlViewModel { get; }
}
