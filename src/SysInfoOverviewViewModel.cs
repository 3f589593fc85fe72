using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Overview page of the system information: the CPU, motherboard and memory cards, then one card
/// per memory module and one per graphics card, and all of them together in that order.
/// </summary>
public sealed class SysInfoOverviewViewModel : NotifyPropertyChangedBase, ISysInfoOverviewViewModel, INotifyPropertyChanged
{
    public SysInfoOverviewViewModel(IViewModelFactory viewModelFactory, IRepositoryFactory repositoryFactory, CpuOverviewViewModel cpuOverview, IBiosInfo motherboardOverview, MemoryOverviewViewModel memoryOverview)
    {
        CpuComponentOverviewUserControlViewModel = cpuOverview;
        MotherboardComponentOverviewUserControlViewModel = motherboardOverview;
        MemoryComponentOverviewUserControlViewModel = memoryOverview;

        MemoryModuleComponentOverviewUserControlViewModels = new List<IMemoryModuleHandler>();
        var modules = repositoryFactory.GetLicenseRepository().GetItems();
        for (var i = 0; i < modules.Count; i++)
        {
            MemoryModuleComponentOverviewUserControlViewModels.Add(viewModelFactory.CreateGraphViewModel(modules[i], i));
        }

        GpuComponentOverviewUserControlViewModels = new List<GpuOverviewViewModel>();
        foreach (var gpu in repositoryFactory.GetScheduleRepository().GetComponents())
        {
            GpuComponentOverviewUserControlViewModels.Add(viewModelFactory.CreateTestViewModel(gpu));
        }

        AllComponentOverviewUserControlViewModels = new List<ComponentOverviewViewModel2>
        {
            cpuOverview,
            motherboardOverview,
            memoryOverview
        };
        AllComponentOverviewUserControlViewModels.AddRange(MemoryModuleComponentOverviewUserControlViewModels);
        AllComponentOverviewUserControlViewModels.AddRange(GpuComponentOverviewUserControlViewModels);
    }

    public CpuOverviewViewModel CpuComponentOverviewUserControlViewModel { get; }

    public IBiosInfo MotherboardComponentOverviewUserControlViewModel { get; }

    public MemoryOverviewViewModel MemoryComponentOverviewUserControlViewModel { get; }

    public List<IMemoryModuleHandler> MemoryModuleComponentOverviewUserControlViewModels { get; }

    public List<GpuOverviewViewModel> GpuComponentOverviewUserControlViewModels { get; }

    public List<ComponentOverviewViewModel2> AllComponentOverviewUserControlViewModels { get; }
}
