/*
 * Shows a DigitInputView bound to the CPU thread view model in the "SettingsPage" dialog host, and
 * writes the settings passed to Handle onto that same view model. RunAsync finishes when the
 * dialog closes.
 */
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using App.Ui;

public sealed class CpuAdvancedConfigCommand : IHandler, IDialogLauncher
{
    private readonly ICpuAdvancedThreadViewModel threadViewModel;

    public CpuAdvancedConfigCommand(ICpuAdvancedThreadViewModel threadViewModel)
    {
        this.threadViewModel = threadViewModel;
    }

    public void Handle(CpuThreadSettings settings)
    {
        threadViewModel.CpuLandaraAdvancedThreadConfig = settings;
    }

    public async Task RunAsync()
    {
        await DialogHost.Show(new DigitInputView
        {
            DataContext = threadViewModel
        }, "SettingsPage");
    }
}
