/*
 * Configurable power supply test settings with a settable Config and an instruction set combo box
 * whose selection is settable. Graphics card labels sit beside a command that opens a GPU
 * selection window, along with a ShouldDisplaySelectGpuWindow flag.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

using GarteVio.Data.Tests.PowerSupply;

public interface IPowerSupplyTestViewModel : IConfigurable, INotifyPropertyChanged
{
    string InstructionSetToolTip { get; }

    PowerSupplyConfig Config { get; set; }

    string InstructionSetTitle { get; }

    ObservableCollection<IInstructionSetItem> InstructionSetComboBoxItems { get; }

    string GraphicCardTitle { get; }

    string GraphicCardToolTip { get; }

    IInstructionSetItem SelectedInstructionSet { get; set; }

    ICommand OpenSelectGpuWindow { get; }

    bool ShouldDisplaySelectGpuWindow { get; }
}
