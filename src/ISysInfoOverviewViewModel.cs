/*
 * Groups the overview view models for the system info page: one each for CPU, motherboard and
 * memory, lists for memory modules and GPUs, and a combined list of component overviews.
 */
using System.Collections.Generic;
using System.ComponentModel;

#pragma warning disable 1591

public interface ISysInfoOverviewViewModel : INotifyPropertyChanged
{
    CpuOverviewViewModel CpuComponentOverviewUserControlViewModel { get; }
    /// <summary>
    /// The motherboard entry is typed as IBiosInfo rather than as an overview view model.
    /// </summary>
    IBiosInfo MotherboardComponentOverviewUserControlViewModel{ get; }
    MemoryOverviewViewModel MemoryComponentOverviewUserControlViewModel { get; }
    List<IMemoryModuleHandler> MemoryModuleComponentOverviewUserControlViewModels { get; }
    List<GpuOverviewViewModel> GpuComponentOverviewUserControlViewModels { get; }
    
    List<ComponentOverviewViewModel2> AllComponentOverviewUserControlViewModels { get; }
}
