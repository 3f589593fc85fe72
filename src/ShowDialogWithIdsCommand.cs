/*
 * Wraps a GPU selection view model behind three interfaces. Index lists given to
 * SetSelectedIndices or ApplyCoreList go to SetSelectedGpus. RunAsync or ExecuteAsync shows a
 * SensorSelectionDialog bound to that view model in MonitoringDialogHost and finishes when the
 * dialog closes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using SelneVel.Views;

public sealed class ShowDialogWithIdsCommand : ISelectionUpdatable, IAsyncExecutable, ICoreSelector
{
    private readonly IViewModelFactory viewModelFactory;
    private readonly IGpuSelectViewModel gpuSelectViewModel;

    public ShowDialogWithIdsCommand(
        IViewModelFactory viewModelFactory,
        IGpuSelectViewModel gpuSelectViewModel)
    {
        this.viewModelFactory = viewModelFactory;
        this.gpuSelectViewModel = gpuSelectViewModel;
    }

    public void SetSelectedIndices(List<int> indices)
    {
        gpuSelectViewModel.SetSelectedGpus(indices);
    }

    /// <summary>
    /// Core id lists are passed unchanged as GPU selection indices.
    /// </summary>
    public void ApplyCoreList(List<int> coreIds) => SetSelectedIndices(coreIds);

    public Task RunAsync() => ExecuteAsync();

    public async Task ExecuteAsync()
    {
        SensorSelectionDialog sensorSelectionDialog =
            new SensorSelectionDialog
            {
                DataContext = gpuSelectViewModel
            };
        await DialogHost.Show(sensorSelectionDialog, "MonitoringDialogHost");
    }
}
