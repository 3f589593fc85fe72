/*
 * Drives the testing area's sensor view, using the TestingArea settings keys and the vertical
 * graph style. At construction it loads the current sensors and TestingAreaTableConfig into the
 * graph-table view model, hands the same config to the sensor-filter view model, and then applies
 * the stored display mode and sensor class through their setters. Each of those setters first
 * checks for a real change, then forwards the value to the graph table and writes it back into the
 * settings object. Tab visibility comes from the sensor classes present, and labels are refreshed
 * when the localization service raises PropertyChanged.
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
    public class TestingAreaMonitoringUserControlViewModel : ViewModelBase, IMonitoringPageViewModel, INotifyPropertyChanged
    {
        private readonly IStorageProvider mSettings;
        private readonly ILocalizationService mTranslator;
        private readonly IMonitoringData mMonitoring;
        private MonitoringDisplayModeEnum mMonitoringDisplayModeEnum;
        private SensorClass mSelectedSensorClass;
        private bool mDoUpdate;
        private readonly IMonitoringGraphTableViewModel mGraphTableUserControlViewModel;
        private readonly ISensorFilterViewModel mMonitoringTableConfigUserControlViewModel;

        public TestingAreaMonitoringUserControlViewModel(IStorageProvider settings,
            ILocalizationService translator,
            ISplitterViewModel monitoringSizeProvider,
            IMonitoringData monitoring,
            ISensorFilterViewModel monitoringTableConfigUserControlViewModel,
            IMonitoringGraphTableViewModel graphTableUserControlViewModel)
        {
            mMonitoring = monitoring;
            mSettings = settings;
            mMonitoring = monitoring;
            mTranslator = translator;
            // Ignores the command parameter and only calls ResetStats on the monitoring data.
            ResetMinMaxCommand = new RelayCommand(e => mMonitoring.ResetStats());
            mMonitoringTableConfigUserControlViewModel = monitoringTableConfigUserControlViewModel;
            // Filter and graph table both receive TestingAreaTableConfig from the settings.
            mMonitoringTableConfigUserControlViewModel.MonitoringTableConfig = mSettings.Settings().TestingAreaTableConfig;
            // Must be assigned before the MonitoringDisplayMode and SelectedSensorClass setters
            // below, since both write through GraphTableUserControlViewModel, which returns this
            // field.
            mGraphTableUserControlViewModel = graphTableUserControlViewModel;
            // Copies the sensor list once. Cast throws InvalidCastException for any element that
            // is not an ISensor.
            graphTableUserControlViewModel.UpdateTableAndGraph(mMonitoring.Sensors.Cast<ISensor>().ToList(),
                MonitoringTableGraphStyle.Vertical, monitoringSizeProvider, 
                mSettings.Settings().TestingAreaTableConfig);

            // Presetting the field to TableAndGraph means a stored TestingAreaDisplayMode of
            // TableAndGraph counts as unchanged: the setter returns early and the graph table is
            // not told that mode here. Any other stored mode is forwarded and written back.
            mMonitoringDisplayModeEnum = MonitoringDisplayModeEnum.TableAndGraph;
            MonitoringDisplayMode = mSettings.Settings().TestingAreaDisplayMode;
            // Applied after the display mode. If the stored class equals the field's default,
            // SetProperty reports no change and no filter is forwarded.
            SelectedSensorClass = mSettings.Settings().TestingAreaSensorClass;
            // Any property change on the translator re-raises all sixteen label names so bindings
            // fetch the translated text again.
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
        /// Recomputed on every read by scanning the sensors, and this class raises no change
        /// notification for these properties. A list with only temperature sensors makes All and
        /// Temperature Visible and every other tab Collapsed.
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
                // Returns early on an unchanged value, so the settings and the filter are only
                // updated on a real selection change.
                if (!SetProperty(ref mSelectedSensorClass, value))
                {
                    return;
                }

                mSettings.Settings().TestingAreaSensorClass = mSelectedSensorClass;
                GraphTableUserControlViewModel.SensorClassFilter = value;
            }
        }

        public MonitoringDisplayModeEnum MonitoringDisplayMode
        {
            get => mMonitoringDisplayModeEnum;
            set
            {
                // The change check comes first here, so the graph table only hears about modes
                // that differ from the current field value.
                if (!SetProperty(ref mMonitoringDisplayModeEnum, value))
                {
                    return;
                }

                GraphTableUserControlViewModel.MonitoringDisplayMode = value;
                mSettings.Settings().TestingAreaDisplayMode = mMonitoringDisplayModeEnum;
            }
        }

        public bool DoUpdate
        {
            get => mDoUpdate;
            set
            {
                // DoUpdate is forwarded to the graph table only when it actually flips.
                if (!SetProperty(ref mDoUpdate, value))
                {
                    return;
                }

                GraphTableUserControlViewModel.DoUpdate = value;
            }
        }

        /// <summary>
        /// Each label is looked up by a fixed key on every read, for example ResetMinMaxTitle uses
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
        /// Set once in the constructor. The private setter keeps outside code from replacing it.
        /// </summary>
        public ICommand ResetMinMaxCommand { get; private set; }
    }
}
