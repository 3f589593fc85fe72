using System.Collections.Generic;

/// <summary>
/// Gathers the CPU, motherboard and memory overviews, one entry per memory module and one per
/// monitored test item, and exposes them all together in AllComponentOverviewUserControlViewModels.
/// </summary>
public sealed class ComponentOverviewViewModel : NotifyPropertyChangedBase, ISysInfoOverviewViewModel
{
    public ComponentOverviewViewModel(
        IViewModelFactory viewModelFactory,
        IRepositoryFactory testContext,
        CpuOverviewViewModel cpuComponentOverviewUserControlViewModel,
        IBiosInfo motherboardComponentOverviewUserControlViewModel,
        MemoryOverviewViewModel memoryComponentOverviewUserControlViewModel)
    {
        CpuComponentOverviewUserControlViewModel = cpuComponentOverviewUserControlViewModel;
        MotherboardComponentOverviewUserControlViewModel = motherboardComponentOverviewUserControlViewModel;
        MemoryComponentOverviewUserControlViewModel = memoryComponentOverviewUserControlViewModel;

        MemoryModuleComponentOverviewUserControlViewModels = new List<IMemoryModuleHandler>();
        // The module list is fetched again on every pass. Each module is passed with its loop
        // index, so module i is created with index i.
        for (var i = 0; i < testContext.GetLicenseRepository().GetItems().Count; i++)
        {
            MemoryModuleComponentOverviewUserControlViewModels.Add(viewModelFactory.CreateGraphViewModel(testContext.GetLicenseRepository().GetItems()[i], i));
        }

        GpuComponentOverviewUserControlViewModels = new List<GpuOverviewViewModel>();
        foreach (var item in testContext.GetScheduleRepository().GetComponents())
        {
            GpuComponentOverviewUserControlViewModels.Add(viewModelFactory.CreateTestViewModel(item));
        }

        // The three fixed overviews always come first. Each cast throws InvalidCastException if
        // that model does not implement ComponentOverviewViewModel2.
        AllComponentOverviewUserControlViewModels = new List<ComponentOverviewViewModel2>
        {
            (ComponentOverviewViewModel2)CpuComponentOverviewUserControlViewModel,
            (ComponentOverviewViewModel2)MotherboardComponentOverviewUserControlViewModel,
            (ComponentOverviewViewModel2)MemoryComponentOverviewUserControlViewModel
        };

        // Memory modules come next and test items last. These AddRange calls compile only while
        // both item interfaces convert to ComponentOverviewViewModel2.
        AllComponentOverviewUserControlViewModels.AddRange(MemoryModuleComponentOverviewUserControlViewModels);
        AllComponentOverviewUserControlViewModels.AddRange(GpuComponentOverviewUserControlViewModels);
    }

    #region Public Properties

    /// <summary>
    /// Gets the CpuComponentOverviewUserControlViewModel
    /// </summary>
    public CpuOverviewViewModel CpuComponentOverviewUserControlViewModel { get; }

    /// <summary>
    /// Gets MotherboardComponentOverviewUserControlViewModel
    /// </summary>
    public IBiosInfo MotherboardComponentOverviewUserControlViewModel { get; }

    /// <summary>
    /// Gets MemoryComponentOverviewUserControlViewModel
    /// </summary>
    public MemoryOverviewViewModel MemoryComponentOverviewUserControlViewModel { get; }

    /// <summary>
    /// Gets MemoryModuleComponentOverviewUserControlViewModels
    /// </summary>
    public List<IMemoryModuleHandler> MemoryModuleComponentOverviewUserControlViewModels { get; }

    /// <summary>
    /// Gets GpuComponentOverviewUserControlViewModels
    /// </summary>
    public List<GpuOverviewViewModel> GpuComponentOverviewUserControlViewModels { get; }

    /// <summary>
    /// Gets all component overview view models
    /// </summary>
    public List<ComponentOverviewViewModel2> AllComponentOverviewUserControlViewModels { get; }

    #endregion
}
