/*
 * Contract for the monitoring settings view model. It exposes a master monitoring switch and two
 * integer intervals, one for monitoring updates and one for graph updates. Each interval has a
 * title, a tooltip, a list of combo box options and a settable selected option. It also holds
 * boolean hardware access flags such as EC, SMBus, GPU I2C, IME, drive scan, CSMI/SAS,
 * Corsair/Asetek and debug mode, each paired with display text and a tooltip.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

public interface IMonitoringSettingsViewModel : INotifyPropertyChanged
{
    bool IsMonitoringEnabled { get; set; }

    string MonitoringUpdateIntervalToolTip { get; }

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
    /// Interval is a plain int; the matching selected unit option is a separate settable property,
    /// so the two are bound independently.
    /// </summary>
    int MonitoringUpdateInterval { get; set; }

    /// <summary>
    /// Each of these flags has a matching Text and ToolTip property above.
    /// </summary>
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

    string MonitoringEnabledDisabled { get; }

    string MonitoringEnabledEnabled { get; }

    string MonitoringUpdateIntervalTitle { get; }

    /// <summary>
    /// The collection reference is get-only; the chosen entry changes only through the Selected
    /// property below.
    /// </summary>
    ObservableCollection<ComboBoxOption> MonitoringUpdateIntervalComboBoxItems { get; }

    ComboBoxOption SelectedMonitoringUpdateIntervalUnitComboBoxItem { get; set; }

    string MonitoringFlagsTitle { get; }

    string MonitoringFlagsToolTip { get; }

    string GraphUpdateIntervalTitle { get; }

    string GraphUpdateIntervalToolTip { get; }

    ObservableCollection<ComboBoxOption> GraphUpdateIntervalComboBoxItems { get; }

    ComboBoxOption SelectedGraphUpdateIntervalUnitComboBoxItem { get; set; }

    int GraphUpdateInterval { get; set; }
}
