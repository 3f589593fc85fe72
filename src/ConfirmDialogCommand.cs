/*
 * Forwards hardware tree updates to the flags view model and, when executed, shows that same view
 * model inside a FlagsDialogView through the MaterialDesign DialogHost.
 */
using MaterialDesignThemes.Wpf;
using SelneVel.Views;
using System.Threading.Tasks;

public sealed class ConfirmDialogCommand : IHardwareObserver, IAsyncExecutable
{
    private readonly IFlagsViewModel flagsViewModel;

    public ConfirmDialogCommand(IFlagsViewModel flagsViewModel)
    {
        this.flagsViewModel = flagsViewModel;
    }

    public void Refresh(HwInfoTreeNode node)
    {
        flagsViewModel.ApplySensor(node);
    }

    public async Task ExecuteAsync()
    {
        var view = new FlagsDialogView { DataContext = flagsViewModel };
        // The awaited task completes only when the dialog is closed.
        await DialogHost.Show(view, ResourceStrings.GetString(1375865504));
    }
}
