/*
 * Presents a sensor selection as a tab with an icon kind, the title coming from the selection's
 * Name.
 */
using System.ComponentModel;
using GarteVio.Providers.Icons;

public sealed class UsageItemViewModel : ViewModelBase, ISensorTabViewModel, INotifyPropertyChanged
{
    private readonly ILocalizationService _localizationService;

    public UsageItemViewModel(ILocalizationService localizationService)
    {
        _localizationService = localizationService;
        // Any localization change re-raises one fixed property name.
        _localizationService.PropertyChanged += (sender, e) =>
        {
            OnPropertyChanged(ResourceStrings.GetString(1375873835));
        };
    }

    /// <summary>
    /// Reads UsageUserControlViewModel each time, so it throws until SetIconAndViewModel or the
    /// setter supplies a view model.
    /// </summary>
    public string Title => UsageUserControlViewModel.Name;

    public LandaraPackIconKind LandaraPackIconKind { get; set; }

    public ISensorSelection UsageUserControlViewModel { get; set; }

    public void SetIconAndViewModel(LandaraPackIconKind icon, ISensorSelection viewModel)
    {
        LandaraPackIconKind = icon;
        UsageUserControlViewModel = viewModel;
    }
}
