/*
 * Shows the about view model inside an AboutDialogView through the MaterialDesign DialogHost,
 * using the same host identifier as ConfirmDialogCommand, and completes when the dialog closes.
 */
using MaterialDesignThemes.Wpf;
using SelneVel.Views;
using System.Threading.Tasks;

public sealed class ResetDialogCommand : IDialogCommand, IAsyncExecutable
{
    private readonly IAboutInfoViewModel aboutInfoViewModel;

    public ResetDialogCommand(IAboutInfoViewModel aboutInfoViewModel)
    {
        this.aboutInfoViewModel = aboutInfoViewModel;
    }

    public async Task ExecuteAsync()
    {
        var view = new AboutDialogView { DataContext = aboutInfoViewModel };
        await DialogHost.Show(view, ResourceStrings.GetString(1375865504));
    }
}
