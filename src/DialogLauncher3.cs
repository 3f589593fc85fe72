/*
 * Shows a DialogView whose DataContext is the injected browser-link view model in the DialogHost
 * named "XamlBlur", and completes only when that dialog closes.
 */
using System.Threading.Tasks;
using App.Ui;
using MaterialDesignThemes.Wpf;

public sealed class DialogLauncher3 : AsyncCommandBase2, IDialogLauncher
{
    private readonly IBrowserLinkViewModel _browserLinkViewModel;
    public DialogLauncher3(IBrowserLinkViewModel h)
    {
        _browserLinkViewModel = h;
    }

    public async Task RunAsync()
    {
        object shown = new DialogView() { DataContext = _browserLinkViewModel };
        await DialogHost.Show(shown, "XamlBlur");
    }
}
