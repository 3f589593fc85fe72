/*
 * Declares the CPU Landara stress-test settings page. Each option group (data set, mode, load
 * type, threads, instruction set, start cycle) has a title and tooltip, per-choice labels and
 * tooltips, and a settable value. The whole run is also held as a settable CpuLandaraConfig.
 * Advanced thread settings live in a separate view model reached through a command. Implementers
 * must provide IConfigurable and PropertyChanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using GarteVio.Data.Tests.Landara;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public interface ICpuLandaraPageViewModel : IConfigurable, INotifyPropertyChanged
{
    CpuLandaraDataSet DataSet { get; set; }
    string DataSetTitle { get; }
    string ThreadsTitle { get; }
    string DataSetToolTip { get; }
    string ThreadsToolTip { get; }
    string InstructionSetTitle { get; }
    string InstructionSetToolTip { get; }
    CpuLandaraConfig Config { get; set; }
    string ModeExtremeLabel { get; }
    string ModeExtremeToolTip { get; }
    string DataSetSmallLabel { get; }
    string DataSetSmallToolTip { get; }
    string DataSetMediumLabel { get; }
    string DataSetMediumToolTip { get; }
    string DataSetLargeLabel { get; }
    string DataSetLargeToolTip { get; }
    string ModeTitle { get; }
    string ModeTooltip { get; }
    string ModeNormalLabel { get; }
    string ModeNormalToolTip { get; }
    string LoadTypeTitle { get; }
    string LoadTypeTooltip { get; }
    string LoadTypeVariableLabel { get; }
    string LoadTypeVariableToolTip { get; }
    string LoadTypeSteadyLabel { get; }
    string LoadTypeSteadyToolTip { get; }
    string ThreadsAutoTitle { get; }
    string ThreadsAutoToolTip { get; }
    string ThreadsFixedTitle { get; }
    string ThreadsFixedToolTip { get; }
    string ThreadsAdvancedTitle { get; }
    string ThreadsAdvancedToolTip { get; }
    CpuLandaraLoadType LoadType { get; set; }
    CpuLandaraMode Mode { get; set; }
    string ThreadCountTitle { get; }
    string ThreadCountToolTip { get; }
    /// <summary>
    /// Typed as string rather than int, so whatever a bound text field holds reaches the setter;
    /// this contract sets no range.
    /// </summary>
    string FixedThreadCount { get; set; }
    CpuLandaraThreads Threads { get; set; }
    string AdvancedThreadSettingsTitle { get; }
    string AdvancedThreadSettingsToolTip { get; }
    /// <summary>
    /// Paired with CpuLandaraAdvancedThreadSettingsUserControlViewModel, which is exposed read-only
    /// next to it.
    /// </summary>
    ICommand OpenAdvancedThreadSettingsCommand { get; }
    ICpuLandaraAdvancedThreadViewModel CpuLandaraAdvancedThreadSettingsUserControlViewModel { get; }
    /// <summary>
    /// Items for the instruction-set combo box; SelectedInstructionSet uses the same
    /// IInstructionSetItem type.
    /// </summary>
    ObservableCollection<IInstructionSetItem> InstructionSetComboBoxItems { get; }
    IInstructionSetItem SelectedInstructionSet { get; set; }
    string StartAtCycleTitle { get; }
    string StartAtCycleToolTip { get; }
    /// <summary>
    /// Also a string, like FixedThreadCount, with no range stated in this contract.
    /// </summary>
    string StartAtCycle { get; set; }
}
