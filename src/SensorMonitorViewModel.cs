/*
 * Drives a sensor monitoring panel. Assigning Sensors splits the list by sensor class into
 * sublists that decide which tabs are visible. It also hands the full list to the graph/table
 * child view model, together with the stored table configuration. The selected sensor class, the
 * display mode and the update flag are forwarded to that child when they change, and the first two
 * are also written to settings. Changes in the localization service raise change notices for every
 * label property, so the text follows the current language.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Localization;
using GarteVio.Models.SysInfo;
using SelneVel.ViewModels.Monitoring;

public sealed class SensorMonitorViewModel : ViewModelBase, IGraphViewModel2, INotifyPropertyChanged {
    readonly IStorageProvider _service;
    readonly ILocalizationService _localization;
    readonly ISplitterViewModel _testing;
    /// <summary>
    /// Backs MonitoringDisplayMode; the constructor initialises it from settings.
    /// </summary>
    MonitoringDisplayModeEnum __testingAreaDisplayModeField;
    SensorClass __selectedSensorClass_;
    /// <summary>
    /// Holds the full sensor list. The list fields below hold its subsets by class (temperature,
    /// voltage, fan, power, current, frequency, usage, other). They are rebuilt on each Sensors
    /// assignment and read only by the tab visibility properties.
    /// </summary>
    List<ISensor> __sensors;
    List<ISensor> __ourSpies;
    List<ISensor> __spies;
    List<ISensor> __spies2;
    List<ISensor> __dele;
    List<ISensor> __rads;
    List<ISensor> __rats;
    List<ISensor> __deps;
    List<ISensor> __dets;
    bool __addauth;
    readonly IMonitoringGraphTableViewModel _graphTableUserControlViewModel;

    public SensorMonitorViewModel(
        IStorageProvider service,
        ILocalizationService localization,
        ISplitterViewModel testing,
        IMonitoringGraphTableViewModel graphTableUserControlViewModel
    ) {
        _service      = service;
        _localization = localization;
        this._graphTableUserControlViewModel = graphTableUserControlViewModel;
        // Going through the setter instead of the field pushes the stored mode to the child view
        // model and writes it back to settings. This happens only when SetProperty reports a
        // change from the field's default value.
        MonitoringDisplayMode = _service.Settings().TestingAreaDisplayMode;
        // The handler does not check which property changed, so any property change on the
        // localization service raises all sixteen label notices.
        _localization.PropertyChanged += (sender, args) => {
            OnPropertyChanged(nameof(MonitoringLabel));
            OnPropertyChanged(nameof(AllLabel));
            OnPropertyChanged(nameof(TemperatureLabel));
            OnPropertyChanged(nameof(ClockLabel));
            OnPropertyChanged(nameof(VoltageLabel));
            OnPropertyChanged(nameof(FanLabel));
            OnPropertyChanged(nameof(PowerLabel));
            OnPropertyChanged(nameof(CurrentLabel));
            OnPropertyChanged(nameof(UsageLabel));
            OnPropertyChanged(nameof(OtherLabel));
            OnPropertyChanged(nameof(GraphLabel));
            OnPropertyChanged(nameof(GraphTableLabel));
            OnPropertyChanged(nameof(TableLabel));
            OnPropertyChanged(nameof(ActionsTitle));
            OnPropertyChanged(nameof(ResetMinMaxTitle));
            OnPropertyChanged(nameof(LayoutTitle));
        };
        _testing = testing;
    }
    public List<ISensor> Sensors {
        get => __sensors;
        set {
            // When SetProperty reports no change, the setter returns here and leaves the sublists
            // and the child untouched.
            if (!SetProperty(ref __sensors, value)) return;
            __ourSpies  = __sensors.FindAll(a => a.SensorClass == SensorClass.Temperature);
            __spies = __sensors.FindAll(a => a.SensorClass == SensorClass.Voltage);
            __spies2  = __sensors.FindAll(a => a.SensorClass == SensorClass.Fan);
            __dele    = __sensors.FindAll(a => a.SensorClass == SensorClass.Power);
            __rads  = __sensors.FindAll(a => a.SensorClass == SensorClass.Current);
            __rats  = __sensors.FindAll(a => a.SensorClass == SensorClass.Frequency);
            __deps   = __sensors.FindAll(a => a.SensorClass == SensorClass.Usage);
            __dets = __sensors.FindAll(a => a.SensorClass == SensorClass.Other);
            // The child receives a new list copied from __sensors, the vertical layout, the
            // splitter view model and the table configuration from settings.
            _graphTableUserControlViewModel.UpdateTableAndGraph(__sensors.Cast<ISensor>().ToList(), MonitoringTableGraphStyle.Vertical, _testing, _service.Settings().TestingAreaTableConfig);
            // This is raised last, after every sublist is rebuilt, so each Is*TabVisible getter
            // reads the new subsets. An empty name marks all properties as changed.
            OnPropertyChanged(string.Empty);
        }
    }
    public IMonitoringGraphTableViewModel GraphTableUserControlViewModel => _graphTableUserControlViewModel;
    /// <summary>
    /// A tab is Collapsed when its list has no items and Visible otherwise. For example, a sensor
    /// list with no fan sensors leaves IsFanTabVisible Collapsed.
    /// </summary>
    public Visibility IsAllTabVisible => !ListExtensions.HasItems(__sensors) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsTemperatureTabVisible => !ListExtensions.HasItems(__ourSpies) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsVoltageTabVisible => !ListExtensions.HasItems(__spies) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsFanTabVisible => !ListExtensions.HasItems(__spies2) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsPowerTabVisible => !ListExtensions.HasItems(__dele) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsCurrentTabVisible => !ListExtensions.HasItems(__rads) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsFrequencyTabVisible => !ListExtensions.HasItems(__rats) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsUsageTabVisible => !ListExtensions.HasItems(__deps) ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsOtherTabVisible => !ListExtensions.HasItems(__dets) ? Visibility.Collapsed : Visibility.Visible;
    public SensorClass SelectedSensorClass {
        get => __selectedSensorClass_;
        set {
            if (!SetProperty(ref __selectedSensorClass_, value)) {
                return;
            }

            // The choice is stored in settings before the child's filter is updated.
            _service.Settings().TestingAreaSensorClass = __selectedSensorClass_;
            _graphTableUserControlViewModel.SensorClassFilter = value;
        }
    }
    public MonitoringDisplayModeEnum MonitoringDisplayMode {
        get => __testingAreaDisplayModeField;
        set {
            if (!SetProperty(ref __testingAreaDisplayModeField, value))
                return;
            _graphTableUserControlViewModel.MonitoringDisplayMode = value;
            _service.Settings().TestingAreaDisplayMode = __testingAreaDisplayModeField;
        }
    }
    /// <summary>
    /// The flag is forwarded to the child view model only on change, and nothing is persisted.
    /// </summary>
    public bool DoUpdate {
        get => __addauth;
        set {
            if (!SetProperty(ref __addauth, value)) {
                return;    
            }
            _graphTableUserControlViewModel.DoUpdate = value;
        }
    }
    public string MonitoringLabel => _localization[Resources.HardwareTest_Tab_Monitoring];
    public string AllLabel => _localization[Resources.HardwareTest_Tab_All];
    public string TemperatureLabel => _localization[Resources.HardwareTest_Tab_Temperature];
    public string VoltageLabel => _localization[Resources.HardwareTest_Tab_Voltage];
    public string PowerLabel => _localization[Resources.HardwareTest_Tab_Power];
    public string FanLabel => _localization[Resources.HardwareTest_Tab_Fan];
    public string ClockLabel => _localization[Resources.HardwareTest_Tab_Clock];
    public string CurrentLabel => _localization[Resources.HardwareTest_Tab_Current];
    public string UsageLabel => _localization[Resources.HardwareTest_Tab_Usage];
    public string OtherLabel => _localization[Resources.HardwareTest_Tab_Other];
    public string GraphLabel => _localization[Resources.HardwareTest_Tab_GraphOption];
    public string GraphTableLabel => _localization[Resources.HardwareTest_Tab_GraphTableOption];
    public string TableLabel => _localization[Resources.HardwareTest_Tab_TableOption];
    public string ActionsTitle => _localization[Resources.HardwareTest_Tab_ActionsTitle];
    public string ResetMinMaxTitle => _localization[Resources.HardwareTest_Tab_ResetMinMax];
    public string LayoutTitle => _localization[Resources.HardwareTest_Tab_LayoutTitle];
}
