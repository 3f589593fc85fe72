/*
 * Backs the sensor monitoring view. Assigning Sensors splits the full list into eight per-class
 * lists, hands the full list to the graph/table view model and refreshes every binding. The
 * per-class lists decide which category tabs are visible. The selected class, display mode and
 * update flag are forwarded to the same graph/table view model, and class and mode are also
 * written into the settings object. Label properties read the localizer on each get and are
 * announced again whenever the localizer raises PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;
using SelneVel.ViewModels.Monitoring;

public sealed class SensorsViewModel : NotifyPropertyChangedBase, ISensorMonitoringViewModel, INotifyPropertyChanged
{
    private readonly SettingsProvider _settingsStore;

    private readonly ILocalizer _languageManager;

    private readonly IMonitoringTableGraphViewModel _graphTableUserControlViewModel;

    private readonly ISplitterViewModel _splitterViewModel;

    private MonitoringDisplayModeEnum _monitoringDisplayMode;

    private SensorClass _selectedSensorClass;

    /// <summary>
    /// Full sensor list as last assigned. The eight lists below are derived from it only in the
    /// Sensors setter, so they are null until the first assignment.
    /// </summary>
    private List<ISensorItem> _sensors;

    private List<ISensorItem> _temperatureSensors;

    private List<ISensorItem> _voltageSensors;

    private List<ISensorItem> _fanSensors;

    private List<ISensorItem> _powerSensors;

    private List<ISensorItem> _currentSensors;

    private List<ISensorItem> _frequencySensors;

    private List<ISensorItem> _usageSensors;

    private List<ISensorItem> _otherSensors;

    private bool _doUpdate;

    public List<ISensorItem> Sensors
    {
        get
        {
            return _sensors;
        }
        set
        {
            // When SetReference returns false, the derived lists and the graph view model keep
            // their previous state.
            if (!SetReference(ref _sensors, value, null, StringResolver.ResolveString(-406626141)))
            {
                return;
            }

            // Each FindAll builds a new list, so the category lists are snapshots taken at
            // assignment. A sensor whose class matches none of these eight appears only in the
            // full list behind the All tab.
            _temperatureSensors = _sensors.FindAll((ISensorItem a) => a.SensorClass == SensorClass.Temperature);
            _voltageSensors = _sensors.FindAll((ISensorItem a) => a.SensorClass == SensorClass.Voltage);
            _fanSensors = _sensors.FindAll((ISensorItem a) => a.SensorClass == SensorClass.Fan);
            _powerSensors = _sensors.FindAll((ISensorItem a) => a.SensorClass == SensorClass.Power);
            _currentSensors = _sensors.FindAll((ISensorItem a) => a.SensorClass == SensorClass.Current);
            _frequencySensors = _sensors.FindAll((ISensorItem a) => a.SensorClass == SensorClass.Frequency);
            _usageSensors = _sensors.FindAll((ISensorItem a) => a.SensorClass == SensorClass.Usage);
            _otherSensors = _sensors.FindAll((ISensorItem a) => a.SensorClass == SensorClass.Other);
            // The graph view model receives a new list made by ToList, the vertical style, the
            // splitter view model and the table layout from the current settings. This is why the
            // constructor must have set the splitter before Sensors is assigned.
            GraphTableUserControlViewModel.Update(_sensors.Cast<ISensorItem>().ToList(), MonitoringTableGraphStyle.Vertical, _splitterViewModel, _settingsStore.GetSettings().TestingAreaTableConfig);
            // An empty property name tells WPF bindings that every property changed, which
            // re-evaluates all nine tab visibility getters at once.
            RaisePropertyChanged2(string.Empty);
        }
    }

    public IMonitoringTableGraphViewModel GraphTableUserControlViewModel => _graphTableUserControlViewModel;

    public Visibility IsAllTabVisible
    {
        get
        {
            // Each tab getter returns Collapsed whenever ListHelper.HasItems reports false for its
            // list, so a category with no sensors hides its tab.
            if (!ListHelper.HasItems(Sensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsTemperatureTabVisible
    {
        get
        {
            if (!ListHelper.HasItems(_temperatureSensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsVoltageTabVisible
    {
        get
        {
            if (!ListHelper.HasItems(_voltageSensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsFanTabVisible
    {
        get
        {
            if (!ListHelper.HasItems(_fanSensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsPowerTabVisible
    {
        get
        {
            if (!ListHelper.HasItems(_powerSensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsCurrentTabVisible
    {
        get
        {
            if (!ListHelper.HasItems(_currentSensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsFrequencyTabVisible
    {
        get
        {
            if (!ListHelper.HasItems(_frequencySensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsUsageTabVisible
    {
        get
        {
            if (!ListHelper.HasItems(_usageSensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsOtherTabVisible
    {
        get
        {
            if (!ListHelper.HasItems(_otherSensors))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public SensorClass SelectedSensorClass
    {
        get
        {
            return _selectedSensorClass;
        }
        set
        {
            // After a change, the class is stored in the settings object and becomes the graph
            // view model's filter. The constructor does not read this setting back.
            if (!SetStruct(ref _selectedSensorClass, value, null, StringResolver.ResolveString(-406626123)))
            {
                return;
            }

            _settingsStore.GetSettings().TestingAreaSensorClass = _selectedSensorClass;
            GraphTableUserControlViewModel.SensorClassFilter = value;
        }
    }

    public MonitoringDisplayModeEnum MonitoringDisplayMode
    {
        get
        {
            return _monitoringDisplayMode;
        }
        set
        {
            if (!SetStruct(ref _monitoringDisplayMode, value, null, StringResolver.ResolveString(-406626101)))
            {
                return;
            }

            // The mode goes to the graph view model first and is then stored in the settings
            // object, from which the constructor restores it.
            GraphTableUserControlViewModel.MonitoringDisplayMode = value;
            _settingsStore.GetSettings().TestingAreaDisplayMode = _monitoringDisplayMode;
        }
    }

    public bool DoUpdate
    {
        get
        {
            return _doUpdate;
        }
        set
        {
            if (!SetStruct(ref _doUpdate, value, null, StringResolver.ResolveString(-406625212)))
            {
                return;
            }

            // This flag is only forwarded to the graph view model and is not stored in settings.
            GraphTableUserControlViewModel.DoUpdate = value;
        }
    }

    /// <summary>
    /// Each label looks up its key in the localizer on every read, so this class caches no
    /// localized text.
    /// </summary>
    public string MonitoringLabel => _languageManager[StringResolver.ResolveString(-406622960)];

    public string AllLabel => _languageManager[StringResolver.ResolveString(-406626065)];

    public string TemperatureLabel => _languageManager[StringResolver.ResolveString(-406626052)];

    public string VoltageLabel => _languageManager[StringResolver.ResolveString(-406626294)];

    public string PowerLabel => _languageManager[StringResolver.ResolveString(-406626280)];

    public string FanLabel => _languageManager[StringResolver.ResolveString(-406626249)];

    public string ClockLabel => _languageManager[StringResolver.ResolveString(-406626236)];

    public string CurrentLabel => _languageManager[StringResolver.ResolveString(-406626224)];

    public string UsageLabel => _languageManager[StringResolver.ResolveString(-406626195)];

    public string OtherLabel => _languageManager[StringResolver.ResolveString(-406626184)];

    public string GraphLabel => _languageManager[StringResolver.ResolveString(-406625900)];

    public string GraphTableLabel => _languageManager[StringResolver.ResolveString(-406625885)];

    public string TableLabel => _languageManager[StringResolver.ResolveString(-406625849)];

    public string ActionsTitle => _languageManager[StringResolver.ResolveString(-406625827)];

    public string ResetMinMaxTitle => _languageManager[StringResolver.ResolveString(-406625796)];

    public string LayoutTitle => _languageManager[StringResolver.ResolveString(-406626017)];

    public SensorsViewModel(SettingsProvider settingsStore, ILocalizer languageManager, ISplitterViewModel splitterViewModel, IMonitoringTableGraphViewModel graphTableUserControlViewModel)
    {
        _settingsStore = settingsStore;
        _languageManager = languageManager;
        // The graph view model must be assigned before MonitoringDisplayMode is set below, because
        // that setter writes to it.
        _graphTableUserControlViewModel = graphTableUserControlViewModel;
        // Going through the property rather than the field pushes the stored mode into the graph
        // view model and writes it back to settings.
        MonitoringDisplayMode = _settingsStore.GetSettings().TestingAreaDisplayMode;
        _languageManager.PropertyChanged += OnLanguagePropertyChanged;
        _splitterViewModel = splitterViewModel;
    }

    private void OnLanguagePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Raises sixteen specific names instead of the empty name the Sensors setter uses, so a
        // language change re-reads only bindings to these names.
        RaisePropertyChanged2(StringResolver.ResolveString(-406625993));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625983));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625968));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625941));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625658));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625641));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625626));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625609));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625598));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625581));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625568));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625551));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625781));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625768));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625737));
        RaisePropertyChanged2(StringResolver.ResolveString(-406625714));
    }
}
