using System.Collections.Generic;

/// <summary>
/// Gathers the CPU, motherboard and memory overviews, one entry per memory module and one per
/// monitored test item, and exposes them all together in AllComponentOverviewUserControlViewModels.
/// </summary>
public sealed class ComponentOverviewViewModel : ViewModelBase, IComponentOverviewViewModel
{
    public ComponentOverviewViewModel(
        IViewModelFactory viewModelFactory,
        ITestContext testContext,
        CpuComponentOverviewViewModel cpuComponentOverviewUserControlViewModel,
        IMotherboardOverviewViewModel motherboardComponentOverviewUserControlViewModel,
        MemoryComponentOverviewViewModel memoryComponentOverviewUserControlViewModel)
    {
        CpuComponentOverviewUserControlViewModel = cpuComponentOverviewUserControlViewModel;
        MotherboardComponentOverviewUserControlViewModel = motherboardComponentOverviewUserControlViewModel;
        MemoryComponentOverviewUserControlViewModel = memoryComponentOverviewUserControlViewModel;

        MemoryModuleComponentOverviewUserControlViewModels = new List<IBenchmarkItemViewModel>();
        // The module list is fetched again on every pass. Each module is passed with its loop
        // index, so module i is created with index i.
        for (var i = 0; i < testContext.GetScheduleInfo().GetMemoryModules().Count; i++)
        {
            MemoryModuleComponentOverviewUserControlViewModels.Add(viewModelFactory.CreateChartSeries(testContext.GetScheduleInfo().GetMemoryModules()[i], i));
        }

        GpuComponentOverviewUserControlViewModels = new List<IStorageItemViewModel>();
        foreach (var item in testContext.GetMonitoringSource().GetTestItems())
        {
            GpuComponentOverviewUserControlViewModels.Add(viewModelFactory.CreateLog(item));
        }

        // The three fixed overviews always come first. Each cast throws InvalidCastException if
        // that model does not implement ITitledPropertyGroup.
        AllComponentOverviewUserControlViewModels = new List<ITitledPropertyGroup>
        {
            (ITitledPropertyGroup)CpuComponentOverviewUserControlViewModel,
            (ITitledPropertyGroup)MotherboardComponentOverviewUserControlViewModel,
            (ITitledPropertyGroup)MemoryComponentOverviewUserControlViewModel
        };

        // Memory modules come next and test items last. These AddRange calls compile only while
        // both item interfaces convert to ITitledPropertyGroup.
        AllComponentOverviewUserControlViewModels.AddRange(MemoryModuleComponentOverviewUserControlViewModels);
        AllComponentOverviewUserControlViewModels.AddRange(GpuComponentOverviewUserControlViewModels);
    }

    #region Public Properties

    /// <summary>
    /// Gets the CpuComponentOverviewUserControlViewModel
    /// </summary>
    public CpuComponentOverviewViewModel CpuComponentOverviewUserControlViewModel { get; }

    /// <summary>
    /// Gets MotherboardComponentOverviewUserControlViewModel
    /// </summary>
    public IMotherboardOverviewViewModel MotherboardComponentOverviewUserControlViewModel { get; }

    /// <summary>
    /// Gets MemoryComponentOverviewUserControlViewModel
    /// </summary>
    public MemoryComponentOverviewViewModel MemoryComponentOverviewUserControlViewModel { get; }

    /// <summary>
    /// Gets MemoryModuleComponentOverviewUserControlViewModels
    /// </summary>
    public List<IBenchmarkItemViewModel> MemoryModuleComponentOverviewUserControlViewModels { get; }

    /// <summary>
    /// Gets GpuComponentOverviewUserControlViewModels
    /// </summary>
    public List<IStorageItemViewModel> GpuComponentOverviewUserControlViewModels { get; }

    /// <summary>
    /// Gets all component overview view models
    /// </summary>
    public List<ITitledPropertyGroup> AllComponentOverviewUserControlViewModels { get; }

    #endregion
}
