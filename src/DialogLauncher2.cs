/*
 * Shows an UpdateDialog bound to the injected update view model in the "Tools" dialog host, and
 * RunAsync completes only when the awaited dialog closes.
 */
using System.Threading.Tasks;
using App.Ui;
using MaterialDesignThemes.Wpf;

public sealed class DialogLauncher2 : LoadOperation, IDialogLauncher
{
    private readonly IUpdateViewModel _updateViewModel;

    public DialogLauncher2(IUpdateViewModel updateViewModel)
    {
        _updateViewModel = updateViewModel;
    }

    public async Task RunAsync()
    {
        var dialog = new UpdateDialog
        {
            DataContext = _updateViewModel
        };

        await DialogHost.Show(dialog, "Tools");
    }
}
