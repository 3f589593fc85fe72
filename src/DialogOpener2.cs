/*
 * Shows the license-required dialog: RunAsync wraps the injected view model in a new
 * LicenseRequiredDialog and awaits DialogHost.Show until it closes.
 */
using System.Threading.Tasks;
using App.Ui;
using MaterialDesignThemes.Wpf;

public sealed class DialogOpener2 : AsyncCommandBase, IDialogLauncher
{
    private readonly LicenseRequiredViewModel _licenseRequiredViewModel;

    public DialogOpener2(LicenseRequiredViewModel licenseRequiredViewModel)
    {
        _licenseRequiredViewModel = licenseRequiredViewModel;
    }

    public async Task RunAsync()
    {
        var view = new LicenseRequiredDialog { DataContext = _licenseRequiredViewModel };
        // The second argument selects which DialogHost displays the view.
        await DialogHost.Show(view, StringResolver.ResolveString(-406625039));
    }
}
