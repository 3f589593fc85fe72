/*
 * Opens a confirmation dialog in a MaterialDesign DialogHost, with the injected link-info view
 * model as its data context.
 */
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using SelneVel.Views;

public sealed class ShowDialogCommand2 : CommandBase, IAsyncExecutable
{
    private readonly ILinkInfoViewModel linkInfoViewModel;

    public ShowDialogCommand2(ILinkInfoViewModel linkInfoViewModel)
    {
        this.linkInfoViewModel = linkInfoViewModel;
    }

    public async Task ExecuteAsync()
    {
        var dialogContent = new ConfirmDialogContent()
        {
            DataContext = linkInfoViewModel
        };
        // The second argument names the DialogHost that shows the dialog; the returned task
        // completes only when the dialog closes.
        await DialogHost.Show(dialogContent, ResourceStrings.GetString(1375865504));
    }
}
