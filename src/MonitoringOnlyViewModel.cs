/*
 * Exposes one localized label for the monitoring-only page and re-raises a change for all
 * properties whenever the localization service reports any change, so bindings read the label
 * again.
 */
using System.ComponentModel;

public sealed class MonitoringOnlyViewModel : ViewModelBase, IMonitoringOnlyPageViewModel, IConfigurable, INotifyPropertyChanged
{
    private readonly ILocalizationService _localizationService;

    public MonitoringOnlyViewModel(ILocalizationService localizationService)
    {
        _localizationService = localizationService;

        _localizationService.PropertyChanged += OnLanguageChanged;
    }

    public string MonitoringOnlyLabel
    {
        get { return _localizationService[ResourceStrings.GetString(1375869402)]; }
    }

    private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(string.Empty);
    }
}
