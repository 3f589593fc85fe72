/*
 * Hands a handled hardware component to the shared flags view model, and RunAsync shows a
 * FlagsDialog bound to that same view model in the "Tools" dialog host, so the dialog shows the
 * component handled last.
 */
using System.Threading.Tasks;
using App.Ui;
using MaterialDesignThemes.Wpf;

public sealed class ComponentDialogLauncher : IMessageHandler, IDialogLauncher
{
    private readonly IFlagsViewModel _flagsViewModel;

    public ComponentDialogLauncher(IFlagsViewModel flagsViewModel)
    {
        _flagsViewModel = flagsViewModel;
    }

    public void Handle(HardwareComponent component)
    {
        _flagsViewModel.ApplySnapshot(component);
    }

    public async Task RunAsync()
    {
        var dialog = new FlagsDialog
        {
            DataContext = _flagsViewModel
        };

        await DialogHost.Show(dialog, "Tools");
    }
}
