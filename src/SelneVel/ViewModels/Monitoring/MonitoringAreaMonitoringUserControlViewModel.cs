/*
 * Drives the monitoring area's sensor view. At construction it reads the saved sensor class,
 * display mode and table config from the settings store, loads the current sensor list into the
 * graph-table view model in horizontal style, and gives the same config to the sensor-filter view
 * model. From then on the SelectedSensorClass, MonitoringDisplayMode and DoUpdate setters forward
 * user changes to the graph table, and the first two also write them back into the settings
 * object. Tab visibility is worked out from the sensor classes present, and label texts come from
 * the localization service.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GarteVio;
using GarteVio.Data.Settings;
using GarteVio.Models.SysInfo;

namespace SelneVel.ViewModels.Monitoring
{
    public class MonitoringAreaMonitoringUserControlViewModel : ViewModelBase, IMonitoringPanelViewModel, INotifyPropertyChanged
    {
        private readonly IStorageProvider mSettingsStore;
        private readonly ILocalizationService mTranslator;
        private readonly IMonitoringData mMonitoring;
        private MonitoringDisplayModeEnum mMonitoringDisplayModeEnum;
        private SensorClass mSelectedSensorClass;
        private bool mDoUpdate;
        private readonly IMonitoringGraphTableViewModel mGraphTableUserControlViewModel;
        private readonly ISensorFilterViewModel mMonitoringTableConfigUserControlViewModel;

        public MonitoringAreaMonitoringUserControlViewModel(IStorageProvider settings,
            ILocalizationService translator,
            ISplitterViewModel monitoringSizeProvider,
            IMonitoringData monitoring,
            ISensorFilterViewModel monitoringTableConfigUserControlViewModel,
            IMonitoringGraphTableViewModel graphTableUserControlViewModel)
        {
            mMonitoring = monitoring;
            mSettingsStore = settings;
            mMonitoring = monitoring;
            mTranslator = translator;

            mMonitoringTableConfigUserControlViewModel = monitoringTableConfigUserControlViewModel;
            // The filter view model gets the same MonitoringAreaTableConfig that
            // UpdateTableAndGraph receives below, so both read the table layout from one settings
            // entry.
            mMonitoringTableConfigUserControlViewModel.MonitoringTableConfig = mSettingsStore.Settings().MonitoringAreaTableConfig;

            // The command parameter is ignored. Running the command only calls ResetStats on the
            // monitoring data.
            ResetMinMaxCommand = new RelayCommand(e => mMonitoring.ResetStats());
            // This field must be set before the property setters below run, because
            // SelectedSensorClass and MonitoringDisplayMode write through
            // GraphTableUserControlViewModel, which returns this field.
            mGraphTableUserControlViewModel = graphTableUserControlViewModel;
            // Copies the sensors into a new list once, at construction. Cast throws
            // InvalidCastException if any element is not an ISensor.
            graphTableUserControlViewModel.UpdateTableAndGraph(mMonitoring.Sensors.Cast<ISensor>().ToList(),
                MonitoringTableGraphStyle.Horizontal, monitoringSizeProvider, 
                mSettingsStore.Settings().MonitoringAreaTableConfig);

            // These go through the setters so the stored values reach the graph table. If the
            // stored sensor class equals the field's default value, SetProperty reports no change,
            // and neither the filter nor the settings are touched.
            SelectedSensorClass = mSettingsStore.Settings().MonitoringAreaSensorClass;
            MonitoringDisplayMode = mSettingsStore.Settings().MonitoringAreaDisplayMode;
            // A change of any property on the translator re-raises all sixteen label names, so
            // bindings read the strings again in the new language.
            mTranslator.PropertyChanged += (sender, args) =>
            {
                OnPropertyChanged("MonitoringLabel");
                OnPropertyChanged("AllLabel");
                OnPropertyChanged("TemperatureLabel");
                OnPropertyChanged("VoltageLabel");
                OnPropertyChanged("FanLabel");
                OnPropertyChanged("PowerLabel");
                OnPropertyChanged("ClockLabel");
                OnPropertyChanged("CurrentLabel");
                OnPropertyChanged("UsageLabel");
                OnPropertyChanged("OtherLabel");
                OnPropertyChanged("GraphLabel");
                OnPropertyChanged("GraphTableLabel");
                OnPropertyChanged("TableLabel");
                OnPropertyChanged("ActionsTitle");
                OnPropertyChanged("ResetMinMaxTitle");
                OnPropertyChanged("LayoutTitle");
            };
        }

        public IMonitoringGraphTableViewModel GraphTableUserControlViewModel => mGraphTableUserControlViewModel;

        public ISensorFilterViewModel MonitoringTableConfigUserControlViewModel => mMonitoringTableConfigUserControlViewModel;

        /// <summary>
        /// Each visibility property scans the sensor list on every read, and this class raises no
        /// PropertyChanged for them. For example, a list holding only fan and voltage sensors gives
        /// Visible for All, Fan and Voltage and Collapsed for the rest.
        /// </summary>
        public Visibility IsAllTabVisible => ListExtensions.HasItems(mMonitoring.Sensors) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsTemperatureTabVisible => mMonitoring.Sensors.Any(a => ((ISensor) a).SensorClass == SensorClass.Temperature) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsVoltageTabVisible => mMonitoring.Sensors.Any(a => ((ISensor) a).SensorClass == SensorClass.Voltage) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsFanTabVisible => mMonitoring.Sensors.Any(a => ((ISensor) a).SensorClass == SensorClass.Fan) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsPowerTabVisible => mMonitoring.Sensors.Any(a => ((ISensor) a).SensorClass == SensorClass.Power) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsCurrentTabVisible => mMonitoring.Sensors.Any(a => ((ISensor) a).SensorClass == SensorClass.Current) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsFrequencyTabVisible => mMonitoring.Sensors.Any(a => ((ISensor) a).SensorClass == SensorClass.Frequency) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsUsageTabVisible => mMonitoring.Sensors.Any(a => ((ISensor) a).SensorClass == SensorClass.Usage) ? Visibility.Visible : Visibility.Collapsed;

        public Visibility IsOtherTabVisible => mMonitoring.Sensors.Any(a => ((ISensor) a).SensorClass == SensorClass.Other) ? Visibility.Visible : Visibility.Collapsed;

        public SensorClass SelectedSensorClass
        {
            get => mSelectedSensorClass;
            set
            {
                // Returns early when SetProperty reports the value unchanged, so picking the
                // current class again neither rewrites settings nor filters again.
                if (!SetProperty(ref mSelectedSensorClass, value))
                {
                    return;
                }

                mSettingsStore.Settings().MonitoringAreaSensorClass = mSelectedSensorClass;
                GraphTableUserControlViewModel.SensorClassFilter = value;
            }
        }

        public MonitoringDisplayModeEnum MonitoringDisplayMode
        {
            get => mMonitoringDisplayModeEnum;
            set
            {
                // The graph table gets the mode before the change check, so it is updated even
                // when the value is unchanged, for example a stored mode equal to the enum default
                // at construction. In that case only the settings write is skipped.
                GraphTableUserControlViewModel.MonitoringDisplayMode = value;
                if (!SetProperty(ref mMonitoringDisplayModeEnum, value))
                {
                    return;
                }

                mSettingsStore.Settings().MonitoringAreaDisplayMode = mMonitoringDisplayModeEnum;
            }
        }


        public bool DoUpdate
        {
            get => mDoUpdate;
            set
            {
                if (!SetProperty(ref mDoUpdate, value))
                {
                    return;
                }

                // Forwarded only on a real change. Setting false on a new instance, whose field
                // already holds false, sends nothing to the graph table.
                GraphTableUserControlViewModel.DoUpdate = value;
            }
        }

        /// <summary>
        /// Each label looks up its fixed key on every read, for example ResetMinMaxTitle uses
        /// "Reset Min/Max".
        /// </summary>
        public string MonitoringLabel => mTranslator["Monitoring"];
        public string AllLabel => mTranslator["All"];
        public string TemperatureLabel => mTranslator["Temperature"];
        public string VoltageLabel => mTranslator["Voltage"];
        public string PowerLabel => mTranslator["Power"];
        public string FanLabel => mTranslator["Fan"];
        public string ClockLabel => mTranslator["Clock"];
        public string CurrentLabel => mTranslator["Current"];
        public string UsageLabel => mTranslator["Usage"];
        public string OtherLabel => mTranslator["Other"];
        public string GraphLabel => mTranslator["Graph"];
        public string GraphTableLabel => mTranslator["GraphTable"];
        public string TableLabel => mTranslator["Table"];
        public string ActionsTitle => mTranslator["Actions"];
        public string ResetMinMaxTitle => mTranslator["Reset Min/Max"];
        public string LayoutTitle => mTranslator["Layout"];
        /// <summary>
        /// Assigned once in the constructor. The private setter stops outside code from replacing
        /// it.
        /// </summary>
        public ICommand ResetMinMaxCommand { get; private set; }
    }
}
