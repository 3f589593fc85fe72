/*
 * Supplies the localized labels of a license-required banner and a command that passes a fixed web
 * address to Process.Start.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;

public sealed class LicenseBannerViewModel : NotifyPropertyChangedBase, LicenseRequiredViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer _landaraClientLocalizationService;

    public LicenseBannerViewModel(ILocalizer landaraClientLocalizationService)
    {
        _landaraClientLocalizationService = landaraClientLocalizationService;
        _landaraClientLocalizationService.PropertyChanged += LocalizationService_PropertyChanged;
        // The command ignores its parameter.
        OpenBrowserCommand = new RelayCommand((m) => Process.Start("https://donate.example"));
    }

    public string HelpUsLabel
    {
        get { return _landaraClientLocalizationService["Link_Donate"]; }
    }

    public string LicenseRequiredLabel
    {
        get { return _landaraClientLocalizationService["Missing_License"]; }
    }

    public ICommand OpenBrowserCommand
    {
        get;
        private set;
    }

    private void LocalizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name tells bindings that every property changed, so both labels are
        // reread after a language switch.
        RaisePropertyChanged2(string.Empty);
    }
}
