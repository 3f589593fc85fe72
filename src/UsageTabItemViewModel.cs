/*
 * Tab entry that pairs an icon with an updatable view model. Initialize must run before Title is
 * read, since Title comes from the view model's Name and throws while the view model is null.
 */
using GarteVio.Providers.Icons;

public sealed class UsageTabItemViewModel : NotifyPropertyChangedBase, ITabItemViewModel
{
    private readonly ILocalizer _localisation;

    public UsageTabItemViewModel(ILocalizer localisation)
    {
        _localisation = localisation;
        _localisation.PropertyChanged += delegate
        {
            this.RaisePropertyChanged2(nameof(this.Title));
        };
    }

    public string Title => UsageUserControlViewModel.Name;

    public LandaraPackIconKind LandaraPackIconKind { get; set; }

    public IUpdatableItem UsageUserControlViewModel { get; set; }

    public void Initialize(LandaraPackIconKind icon, IUpdatableItem controlViewModel)
    {
        this.LandaraPackIconKind = icon;
        this.UsageUserControlViewModel = controlViewModel;
    }
}
