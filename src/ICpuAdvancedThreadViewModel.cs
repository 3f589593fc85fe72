/*
 * Bindable settings for advanced CPU thread placement: which cores are active, how threads are
 * used, and whether and how often active cores are cycled or swapped. Each setting pairs a title,
 * tooltip and option labels with an enum-typed value, and cycle and swap each have their own
 * duration unit list for a combo box. HasError and Error expose an error state and its text, and
 * the combined choices are also available as one CpuThreadSettings object.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

#pragma warning disable 1591

public interface ICpuAdvancedThreadViewModel : INotifyPropertyChanged {
    ObservableCollection<ICpuCoreViewModel> ActiveCores { get; set; }
    int SwapActiveCoreInterval { get; set; }
    int CycleActiveCoreInterval { get; set; }
    CpuThreadSettings CpuLandaraAdvancedThreadConfig { get; set; }
    string PhysicalCoresTitle { get; }
    string PhysicalCoresToolTip { get; }
    string CoreCycleTitle { get; }
    string CoreCycleToolTip { get; }
    string CoreCycleDisabled { get; }
    string CoreCycleCycle { get; }
    CpuLandaraAdvancedThreadSettingsCycle CycleCore { get; set; }
    string CoreCycleDisabledToolTip { get; }
    string CoreCycleCycleToolTip { get; }
    string CoreSwapTitle { get; }
    string CoreSwapToolTip { get; }
    string CoreSwapDisabled { get; }
    string CoreSwapSwap { get; }
    CpuLandaraAdvancedThreadSettingsSwap SwapCore { get; set; }
    string CoreSwapDisabledToolTip { get; }
    string CoreSwapSwapToolTip { get; }
    string ThreadsTitle { get; }
    string ThreadsToolTip { get; }
    string ThreadsPhysicalOnly { get; }
    string ThreadsPhysicalOnlyToolTip { get; }
    string ThreadsPhysicalVirtual { get; }
    string ThreadsPhysicalVirtualToolTip { get; }
    CpuLandaraAdvancedThreadSettingsThreads Threads { get; set; }
    bool HasError { get; }
    string Error { get; }
    ObservableCollection<IInstructionSetItem> CoreCycleDurationUnitComboBoxItems { get; }
    /// <summary>
    /// The selected cycle unit is nullable, unlike the swap selection below, so code reading it
    /// must check for null.
    /// </summary>
    IInstructionSetItem? SelectedCoreCycleDurationUnitComboBoxItem { get; set; }
    ObservableCollection<IInstructionSetItem> CoreSwapDurationUnitComboBoxItems { get; }
    IInstructionSetItem SelectedCoreSwapDurationUnitComboBoxItem { get; set; }
    string AdvancedThreadSettingsTitle { get; }
}
