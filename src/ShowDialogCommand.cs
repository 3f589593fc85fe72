/*
 * Shows a ConfirmationDialog bound to the license view model inside the MonitoringDialogHost
 * dialog host; ExecuteAsync completes when the dialog closes.
 */
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using SelneVel.Views;

public sealed class ShowDialogCommand : ConfirmCommandBase, IAsyncExecutable
{
    private readonly ILicenseViewModel licenseViewModel;

    public ShowDialogCommand(ILicenseViewModel licenseViewModel)
    {
        this.licenseViewModel = licenseViewModel;
    }

    public async Task ExecuteAsync()
    {
        ConfirmationDialog confirmationDialog =
            new ConfirmationDialog
            {
                DataContext = licenseViewModel
            };
        // A DialogHost with this identifier must be loaded, or Show throws.
        await DialogHost.Show(confirmationDialog, "MonitoringDialogHost");
    }
}
