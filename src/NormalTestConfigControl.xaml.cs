/*
 * Links CPU advanced-thread settings to a dialog. ApplyConfig hands the settings to the wrapped
 * view model, and ExecuteAsync shows a MaterialDesign DialogHost dialog bound to that same view
 * model.
 */
#region using

using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using SelneVel.Views;

#endregion

public sealed class AdvancedThreadConfigViewModel : ICpuLandaraConfigObserver, IAsyncExecutable
{
    private readonly ICpuLandaraAdvancedThreadViewModel _cpuLandaraAdvancedThreadViewModel;

    public AdvancedThreadConfigViewModel(ICpuLandaraAdvancedThreadViewModel cpuLandaraAdvancedThreadViewModel)
    {
        this._cpuLandaraAdvancedThreadViewModel = cpuLandaraAdvancedThreadViewModel;
    }

    public void ApplyConfig(CpuLandaraAdvancedThreadSettings cpuTestConfig) => this._cpuLandaraAdvancedThreadViewModel.CpuLandaraAdvancedThreadConfig = cpuTestConfig;

    public async Task ExecuteAsync()
    {
        AdvancedThreadConfigDialog advancedThreadConfigDialog = new AdvancedThreadConfigDialog()
        {
            DataContext = (object)this._cpuLandaraAdvancedThreadViewModel
        };
        // The task completes when the dialog closes. The second argument selects which DialogHost
        // shows it.
        await DialogHost.Show((object)advancedThreadConfigDialog, (object)ResourceStrings.GetString(1375865504));
    }
}
