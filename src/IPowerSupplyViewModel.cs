/*
 * Bindable settings for the power supply test: an instruction set chosen from a combo box and a
 * graphics card picked through a selection window, backed by a PowerSupplyConfig.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using GarteVio.Data.Tests.PowerSupply;

#pragma warning disable 1591

public interface IPowerSupplyViewModel : IConfigurable, INotifyPropertyChanged {
    string InstructionSetToolTip { get; }
    PowerSupplyConfig Config { get; set; }
    string InstructionSetTitle { get; }
    ObservableCollection<IInstructionSetItem> InstructionSetComboBoxItems { get; }
    string GraphicCardTitle { get; }
    string GraphicCardToolTip { get; }
    /// <summary>
    /// Nullable, so there may be no instruction set selected.
    /// </summary>
    IInstructionSetItem? SelectedInstructionSet { get; set; }
    ICommand OpenSelectGpuWindow { get; }
    bool ShouldDisplaySelectGpuWindow { get; }
}
