/*
 * Shows the GPU compatibility dialog. RunAsync builds a fresh content control around the injected
 * DialogContext, then awaits DialogHost.Show, which completes when the dialog closes.
 */
using System.Threading.Tasks;
using App.Ui;
using MaterialDesignThemes.Wpf;

public sealed class DialogLauncher : DialogLauncherBase, IDialogLauncher
{
    private readonly DialogContext _getGpuCompatibilityDialogContentControlViewModel;

    public DialogLauncher(DialogContext getGpuCompatibilityDialogContentControlViewModel)
    {
        _getGpuCompatibilityDialogContentControlViewModel = getGpuCompatibilityDialogContentControlViewModel;
    }

    public async Task RunAsync()
    {
        GetGpuCompatibilityDialogContentControl content = new GetGpuCompatibilityDialogContentControl
        {
            DataContext = _getGpuCompatibilityDialogContentControlViewModel
        };
        // The second argument is the dialog identifier, so only the host with that resolved
        // identifier shows the dialog.
        await DialogHost.Show(content, StringResolver.ResolveString(-406625039));
    }
}
