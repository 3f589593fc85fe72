/// <summary>
/// Bindable monitoring settings with a master enable switch and two intervals, one for sensor
/// updates and one for graph updates. Each interval has an integer value and a unit chosen from a
/// combo box. There are also eight feature flags, and every flag has its own Text and ToolTip
/// string.
/// </summary>
public interface IMonitoringSettingsViewModel : System.ComponentModel.INotifyPropertyChanged
{
    bool IsMonitoringEnabled { get; set; }
    string MonitoringUpdateIntervalToolTip { get; }
    /// <summary>
    /// Label text only; nothing in this interface applies or restarts anything.
    /// </summary>
    string MonitoringChangesRequireRestartLabel { get; }
    string MonitoringLabel { get; }
    string EcEnableText { get; }
    string SmBusEnableText { get; }
    string GpuI2CEnableText { get; }
    string ImeEnableText { get; }
    string DriveScanEnableText { get; }
    string CsmiSasEnableText { get; }
    string CorsairAsetekEnableText { get; }
    string DebugModeEnableText { get; }
    string EcEnableToolTip { get; }
    string SmBusEnableToolTip { get; }
    string GpuI2CEnableToolTip { get; }
    string ImeEnableToolTip { get; }
    string DriveScanEnableToolTip { get; }
    string CsmiSasEnableToolTip { get; }
    string CorsairAsetekEnableToolTip { get; }
    string DebugModeEnableToolTip { get; }
    /// <summary>
    /// A bare number; its unit comes from SelectedMonitoringUpdateIntervalUnitComboBoxItem.
    /// </summary>
    int MonitoringUpdateInterval { get; set; }
    bool IsEcEnabled { get; set; }
    bool IsSmBusEnabled { get; set; }
    bool IsGpuI2CEnabled { get; set; }
    bool IsDriveScanEnabled { get; set; }
    bool IsCsmiSasEnabled { get; set; }
    
    bool IsImeEnabled { get; set; }
    bool IsCorsairAsetekEnabled { get; set; }
    bool IsDebugModeEnabled { get; set; }
    string MonitoringEnabledTitle { get; }
    string MonitoringEnabledToolTip { get; }
    /// <summary>
    /// Texts for the off and on states of the master switch.
    /// </summary>
    string MonitoringEnabledDisabled { get; }
    string MonitoringEnabledEnabled { get; }
    string MonitoringUpdateIntervalTitle { get; }
    
    /// <summary>
    /// The item lists are get-only; only the selected item and the integer value are settable.
    /// </summary>
    System.Collections.ObjectModel.ObservableCollection<IInstructionSetItem> MonitoringUpdateIntervalComboBoxItems { get; }
    IInstructionSetItem SelectedMonitoringUpdateIntervalUnitComboBoxItem { get; set; }
    string MonitoringFlagsTitle { get; }
    string MonitoringFlagsToolTip { get; }
    string GraphUpdateIntervalTitle { get; }
    string GraphUpdateIntervalToolTip { get; }
    
    System.Collections.ObjectModel.ObservableCollection<IInstructionSetItem> GraphUpdateIntervalComboBoxItems { get; }
    IInstructionSetItem SelectedGraphUpdateIntervalUnitComboBoxItem { get; set; }
    /// <summary>
    /// Graph interval value, paired with SelectedGraphUpdateIntervalUnitComboBoxItem in the same
    /// way as the monitoring interval.
    /// </summary>
    int GraphUpdateInterval { get; set; }
}
