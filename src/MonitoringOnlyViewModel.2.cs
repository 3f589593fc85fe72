/// <summary>
/// Supplies one translated monitoring-only label and re-raises every property whenever the
/// localizer changes, so the label follows the current language.
/// </summary>
public sealed class MonitoringOnlyViewModel : NotifyPropertyChangedBase, IMonitoringOnlyViewModel, IConfigurable
{
    private readonly ILocalizer _translationManager;

    public MonitoringOnlyViewModel(ILocalizer translationManager)
    {
        _translationManager = translationManager;
        _translationManager.PropertyChanged += (_, _) => RaisePropertyChanged2(string.Empty);
    }

    public string MonitoringOnlyLabel => _translationManager["Monitoring Only"];
}
