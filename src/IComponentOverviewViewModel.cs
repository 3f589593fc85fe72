/*
 * Contract for a hardware overview view model. It exposes per-component child view models for CPU,
 * motherboard, memory, memory modules and GPUs, plus one combined list of titled property groups.
 */
using System.Collections.Generic;
using System.ComponentModel;

public interface IComponentOverviewViewModel : INotifyPropertyChanged
{
    CpuComponentOverviewViewModel CpuComponentOverviewUserControlViewModel { get; }

    IMotherboardOverviewViewModel MotherboardComponentOverviewUserControlViewModel { get; }

    MemoryComponentOverviewViewModel MemoryComponentOverviewUserControlViewModel { get; }

    List<IBenchmarkItemViewModel> MemoryModuleComponentOverviewUserControlViewModels { get; }

    List<IStorageItemViewModel> GpuComponentOverviewUserControlViewModels { get; }

    /// <summary>
    /// The common ITitledPropertyGroup element type lets this one list hold groups of differing
    /// concrete types.
    /// </summary>
    List<ITitledPropertyGroup> AllComponentOverviewUserControlViewModels { get; }
}
