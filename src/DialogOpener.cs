/*
 * Shows the license view model in a DialogContentView through the MaterialDesign DialogHost and
 * completes when that dialog closes.
 */
using System.Threading.Tasks;
using App.Ui;
using MaterialDesignThemes.Wpf;

public sealed class DialogOpener : ClearCacheOperation, IDialogLauncher
{
    private readonly ILicenseViewModel _licenseViewModel;

    public DialogOpener(ILicenseViewModel licenseViewModel)
    {
        _licenseViewModel = licenseViewModel;
    }

    public async Task RunAsync()
    {
        var view = new DialogContentView { DataContext = _licenseViewModel };
        // The resolved string selects which DialogHost shows the view.
        await DialogHost.Show(view, StringResolver.ResolveString(-406625039));
    }
}
