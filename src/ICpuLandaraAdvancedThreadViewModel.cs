/*
 * Contract for the CPU Landara advanced thread settings editor. It pairs a whole settings object
 * with separately bindable parts: the active core list, the cycle and swap modes with integer
 * intervals and duration-unit choices, and a thread mode. Each choice comes with a title, option
 * labels and tooltips. HasError and Error carry a validation state to the view.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public interface ICpuLandaraAdvancedThreadViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Settable collection of core entries; each entry's Apply writes into a
    /// CpuLandaraAdvancedThreadSettings at a given index.
    /// </summary>
    ObservableCollection<ICoreSelectionItem> ActiveCores { get; set; }

    int SwapActiveCoreInterval { get; set; }

    int CycleActiveCoreInterval { get; set; }

    /// <summary>
    /// Same settings type that ICoreSelectionItem.Apply and ICpuLandaraConfigObserver.ApplyConfig
    /// accept.
    /// </summary>
    CpuLandaraAdvancedThreadSettings CpuLandaraAdvancedThreadConfig { get; set; }

    string PhysicalCoresTitle { get; }

    string PhysicalCoresToolTip { get; }

    string CoreCycleTitle { get; }

    string CoreCycleToolTip { get; }

    string CoreCycleDisabled { get; }

    string CoreCycleCycle { get; }

    /// <summary>
    /// Cycle mode with two labelled options, disabled and cycle, each with its own tooltip.
    /// </summary>
    CpuLandaraAdvancedThreadSettingsCycle CycleCore { get; set; }

    string CoreSwapTitle { get; }

    string CoreSwapToolTip { get; }

    string CoreSwapDisabled { get; }

    string CoreSwapSwap { get; }

    string CoreCycleDisabledToolTip { get; }

    string CoreCycleCycleToolTip { get; }

    /// <summary>
    /// Swap mode with two labelled options, disabled and swap, each with its own tooltip.
    /// </summary>
    CpuLandaraAdvancedThreadSettingsSwap SwapCore { get; set; }

    string CoreSwapDisabledToolTip { get; }

    string CoreSwapSwapToolTip { get; }

    string ThreadsTitle { get; }

    string ThreadsToolTip { get; }

    string ThreadsPhysicalOnly { get; }

    string ThreadsPhysicalOnlyToolTip { get; }

    string ThreadsPhysicalVirtual { get; }

    string ThreadsPhysicalVirtualToolTip { get; }

    /// <summary>
    /// Thread mode with two labelled options: physical cores only, or physical plus virtual.
    /// </summary>
    CpuLandaraAdvancedThreadSettingsThreads Threads { get; set; }

    /// <summary>
    /// Read-only pair: a flag the view can use as a trigger and a message it can show.
    /// </summary>
    bool HasError { get; }

    string Error { get; }

    /// <summary>
    /// Each duration-unit list has its own settable selected item, one pair for cycle and one for
    /// swap.
    /// </summary>
    ObservableCollection<IInstructionSetItem> CoreCycleDurationUnitComboBoxItems { get; }

    IInstructionSetItem SelectedCoreCycleDurationUnitComboBoxItem { get; set; }

    ObservableCollection<IInstructionSetItem> CoreSwapDurationUnitComboBoxItems { get; }

    IInstructionSetItem SelectedCoreSwapDurationUnitComboBoxItem { get; set; }

    string AdvancedThreadSettingsTitle { get; }
}
