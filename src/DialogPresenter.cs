/*
 * Command that shows the auto-update dialog: it binds the injected update view model to a new
 * dialog control and opens it in the DialogHost named by a resource string.
 */
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using SelneVel.Views;

public sealed class DialogPresenter : AsyncCommandBase, IAsyncExecutable
{
    private readonly IAutoUpdateViewModel _autoUpdateViewModel;

    public DialogPresenter(IAutoUpdateViewModel autoUpdateViewModel)
    {
        _autoUpdateViewModel = autoUpdateViewModel;
    }

    public async Task ExecuteAsync()
    {
        var dialog = new AutoUpdateDialogUserControl
        {
            DataContext = _autoUpdateViewModel,
        };

        // The dialog result is discarded; the await ends only when the dialog closes.
        _ = await DialogHost.Show(dialog, ResourceStrings.GetString(1375865504));
    }
}
