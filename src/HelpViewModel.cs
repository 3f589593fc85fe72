/*
 * Exposes localized help and licence labels for binding, plus a command that opens a fixed web
 * page through Process.Start.
 */
using System.Diagnostics;
using System.Windows.Input;

public sealed class HelpViewModel : ViewModelBase, ILicenseInfoViewModel
{
    private readonly ILocalizationService _constantDataProvider;
    private ICommand? _openBrowserCommand;

    public HelpViewModel(ILocalizationService constantDataProvider)
    {
        _constantDataProvider = constantDataProvider;
        // An empty property name tells bindings that every property changed, so both labels
        // re-read their text when the localization source changes.
        _constantDataProvider.PropertyChanged += (_, _) => OnPropertyChanged(string.Empty);
        OpenBrowserCommand = new RelayCommand(_ => Process.Start("https://pse.is/DBH"));
    }

    public string HelpUsLabel => _constantDataProvider["HelpUsLabel"];

    public string LicenseRequiredLabel => _constantDataProvider["LicenceRequiredLabel"];

    public ICommand? OpenBrowserCommand
    {
        get => _openBrowserCommand;
        private set => _openBrowserCommand = value;
    }
}
