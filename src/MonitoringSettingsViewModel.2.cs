/*
 * Backs a monitoring settings page. Each editable property reads and writes the object returned by
 * the settings provider's GetSettings on every access, so this class keeps no copy of its own.
 * Each label property looks up the localizer by key. Two ComboBoxes choose the time unit for the
 * monitoring interval and for the graph interval. Their items are built in the constructor, and
 * the stored unit picks each initial selection. A change of language re-raises all properties so
 * every label reads the localizer again.
 */
using System.Collections.ObjectModel;
using System.Linq;
using GarteVio.Data;
using GarteVio.Data.Settings;

public sealed class MonitoringSettingsViewModel : NotifyPropertyChangedBase, IMonitoringSettingsViewModel
{
        private readonly SettingsProvider _settingsProvider;
        private readonly ILocalizer _localizationDictionary;

        public MonitoringSettingsViewModel(SettingsProvider settingsProvider, ILocalizer localizationDictionary, IViewModelFactory viewModelFactory)
        {
            _settingsProvider = settingsProvider;
            _localizationDictionary = localizationDictionary;
            // Raising with an empty name marks every property as changed, so none of the label
            // properties below needs its own notification.
            _localizationDictionary.PropertyChanged += (sender, e) => RaisePropertyChanged2(string.Empty);

            // Each list holds one Milliseconds item and one Seconds item. Their display strings
            // come from StringResolver once, not from the localizer, so they are not read again
            // when the language changes.
            MonitoringUpdateIntervalComboBoxItems = new ObservableCollection<IInstructionSetItem>
            {
                viewModelFactory.CreateInstructionSetItem(StringResolver.ResolveString(-406631273), MonitoringUpdateIntervalTimeUnit.Milliseconds),
                viewModelFactory.CreateInstructionSetItem(StringResolver.ResolveString(-406631253), MonitoringUpdateIntervalTimeUnit.Seconds)
            };
            // The backing field is assigned directly, so the constructor neither writes the unit
            // back to settings nor raises a notification. If the stored unit matches neither item,
            // FirstOrDefault leaves the selection null.
            _selectedMonitoringUpdateIntervalUnitComboBoxItem = MonitoringUpdateIntervalComboBoxItems.FirstOrDefault(IsStoredMonitoringUpdateIntervalUnit);

            // The graph ComboBox gets its own list, so each ComboBox owns its item instances and
            // its selected item is always one of its own items.
            GraphUpdateIntervalComboBoxItems = new ObservableCollection<IInstructionSetItem>
            {
                viewModelFactory.CreateInstructionSetItem(StringResolver.ResolveString(-406631273), MonitoringUpdateIntervalTimeUnit.Milliseconds),
                viewModelFactory.CreateInstructionSetItem(StringResolver.ResolveString(-406631253), MonitoringUpdateIntervalTimeUnit.Seconds)
            };
            _selectedGraphUpdateIntervalUnitComboBoxItem = GraphUpdateIntervalComboBoxItems.FirstOrDefault(IsStoredGraphUpdateIntervalUnit);
        }

        /// <summary>
        /// Reads and writes go straight to the settings object. A change made elsewhere to that
        /// object shows up here on the next read, but no notification is raised for it.
        /// </summary>
        public bool IsMonitoringEnabled
        {
            get => _settingsProvider.GetSettings().Monitoring;
            set
            {
                // Only this setter compares before writing, so assigning the current value neither
                // touches settings nor notifies. The int and the other bool setters below always
                // write and notify, even when the value is unchanged.
                if (_settingsProvider.GetSettings().Monitoring == value)
                {
                    return;
                }

                _settingsProvider.GetSettings().Monitoring = value;

                RaisePropertyChanged2(nameof(IsMonitoringEnabled));
            }
        }

        /// <summary>
        /// Each label is looked up again on every read, so the notification raised after a language
        /// change delivers the text in the new language.
        /// </summary>
        public string MonitoringEnabledTitle => _localizationDictionary["MonitoringEnabled"];

        public string MonitoringEnabledToolTip => _localizationDictionary["MonitoringEnabledToolTip"];

        public string MonitoringEnabledDisabled => _localizationDictionary["Disabled"];

        public string MonitoringEnabledEnabled => _localizationDictionary["Enabled"];

        public string MonitoringUpdateIntervalTitle => _localizationDictionary["MonitoringUpdateInterval"];

        public string MonitoringUpdateIntervalToolTip => _localizationDictionary["MonitoringUpdateIntervalToolTip"];

        public string GraphUpdateIntervalTitle => _localizationDictionary["GraphUpdateInterval"];

        public string GraphUpdateIntervalToolTip => _localizationDictionary["GraphUpdateIntervalToolTip"];

        public string MonitoringFlagsTitle => _localizationDictionary["MonitoringFlags"];

        public string MonitoringFlagsToolTip => _localizationDictionary["MonitoringFlagsToolTip"];

        public string MonitoringChangesRequireRestartLabel => _localizationDictionary["MonitoringChangesRequireRestart"];

        public string MonitoringLabel => _localizationDictionary["Monitoring"];

        public string EcEnableText => _localizationDictionary["Ec"];

        public string SmBusEnableText => _localizationDictionary["SmBus"];

        public string GpuI2CEnableText => _localizationDictionary["GpuI2C"];

        public string ImeEnableText => _localizationDictionary["Ime"];

        public string DriveScanEnableText => _localizationDictionary["DriveScan"];

        public string CsmiSasEnableText => _localizationDictionary["CsmiSas"];

        public string CorsairAsetekEnableText => _localizationDictionary["CorsairAsetek"];

        public string DebugModeEnableText => _localizationDictionary["DebugMode"];

        /// <summary>
        /// The tooltip keys carry a "Description." prefix. There is one per monitoring flag,
        /// matching the flag texts above.
        /// </summary>
        public string EcEnableToolTip => _localizationDictionary["Description.MonitoringEc"];

        public string SmBusEnableToolTip => _localizationDictionary["Description.MonitoringSmBus"];

        public string GpuI2CEnableToolTip => _localizationDictionary["Description.MonitoringGpuI2C"];

        public string ImeEnableToolTip => _localizationDictionary["Description.MonitoringIme"];

        public string DriveScanEnableToolTip => _localizationDictionary["Description.MonitoringDriveScan"];

        public string CsmiSasEnableToolTip => _localizationDictionary["Description.MonitoringCsmiSas"];

        public string CorsairAsetekEnableToolTip => _localizationDictionary["Description.MonitoringCorsairAsetek"];

        public string DebugModeEnableToolTip => _localizationDictionary["Description.MonitoringDebugMode"];

        /// <summary>
        /// The value is stored as given with no range check, so zero or negative intervals pass
        /// through. Its unit is kept separately, through the selected ComboBox item.
        /// </summary>
        public int MonitoringUpdateInterval
        {
            get => _settingsProvider.GetSettings().MonitoringUpdateInterval;
            set
            {
                _settingsProvider.GetSettings().MonitoringUpdateInterval = value;

                RaisePropertyChanged2(nameof(MonitoringUpdateInterval));
            }
        }

        private ObservableCollection<IInstructionSetItem> _monitoringUpdateIntervalComboBoxItems;
        /// <summary>
        /// Gets or sets the ComboBox items with stored monitoring update interval time units.
        /// </summary>
        public ObservableCollection<IInstructionSetItem> MonitoringUpdateIntervalComboBoxItems
        {
            get => _monitoringUpdateIntervalComboBoxItems;
            // Only the constructor assigns this, before any binding reads it.
            private set => SetReference(ref _monitoringUpdateIntervalComboBoxItems, value, null, nameof(MonitoringUpdateIntervalComboBoxItems));
        }

        private IInstructionSetItem _selectedMonitoringUpdateIntervalUnitComboBoxItem;
        /// <summary>
        /// Gets or sets user selected ComboBox item with monitoring update interval time units.
        /// </summary>
        public IInstructionSetItem SelectedMonitoringUpdateIntervalUnitComboBoxItem
        {
            get => _selectedMonitoringUpdateIntervalUnitComboBoxItem;
            set
            {
                // SetReference reports whether the reference changed. Selecting the same item
                // again returns early, so settings are written only for a real change.
                if (!SetReference(ref _selectedMonitoringUpdateIntervalUnitComboBoxItem, value, null, nameof(SelectedMonitoringUpdateIntervalUnitComboBoxItem)))
                {
                    return;
                }

                // value.Value is read without a null check, so a non-null item is expected here.
                // The cast turns the item's Value back into the unit enum that settings store.
                _settingsProvider.GetSettings().MonitoringUpdateIntervalUnit = (MonitoringUpdateIntervalTimeUnit)value.Value;
            }
        }

        /// <summary>
        /// As with the monitoring interval, any int is stored unchecked and a notification is
        /// raised even when the value is unchanged.
        /// </summary>
        public int GraphUpdateInterval
        {
            get => _settingsProvider.GetSettings().GraphUpdateInterval;
            set
            {
                _settingsProvider.GetSettings().GraphUpdateInterval = value;

                RaisePropertyChanged2(nameof(GraphUpdateInterval));
            }
        }

        private ObservableCollection<IInstructionSetItem> _graphUpdateIntervalComboBoxItems;
        /// <summary>
        /// Gets or sets the ComboBox Items with stored graph update interval time units.
        /// </summary>
        public ObservableCollection<IInstructionSetItem> GraphUpdateIntervalComboBoxItems
        {
            get => _graphUpdateIntervalComboBoxItems;
            private set => SetReference(ref _graphUpdateIntervalComboBoxItems, value, null, nameof(GraphUpdateIntervalComboBoxItems));
        }

        private IInstructionSetItem _selectedGraphUpdateIntervalUnitComboBoxItem;
        /// <summary>
        /// Gets or sets the user selected graph update interval time unit.
        /// </summary>
        public IInstructionSetItem SelectedGraphUpdateIntervalUnitComboBoxItem
        {
            get => _selectedGraphUpdateIntervalUnitComboBoxItem;
            set
            {
                // This follows the monitoring unit selection: an unchanged reference returns
                // before settings are touched.
                if (!SetReference(ref _selectedGraphUpdateIntervalUnitComboBoxItem, value, null, nameof(SelectedGraphUpdateIntervalUnitComboBoxItem)))
                {
                    return;
                }

                // This writes GraphUpdateIntervalUnit, not the monitoring unit, so the two
                // ComboBoxes stay independent in settings.
                _settingsProvider.GetSettings().GraphUpdateIntervalUnit = (MonitoringUpdateIntervalTimeUnit)value.Value;
            }
        }

        /// <summary>
        /// Each flag property maps to one bool on the settings object. Its setter writes the bool
        /// and notifies unconditionally.
        /// </summary>
        public bool IsEcEnabled
        {
            get => _settingsProvider.GetSettings().MonitoringEcEnable;
            set
            {
                _settingsProvider.GetSettings().MonitoringEcEnable = value;

                RaisePropertyChanged2(nameof(IsEcEnabled));
            }
        }

        public bool IsSmBusEnabled
        {
            get => _settingsProvider.GetSettings().MonitoringSmBusEnable;
            set
            {
                _settingsProvider.GetSettings().MonitoringSmBusEnable = value;

                RaisePropertyChanged2(nameof(IsSmBusEnabled));
            }
        }

        public bool IsGpuI2CEnabled
        {
            get => _settingsProvider.GetSettings().MonitoringGpuI2CEnable;
            set
            {
                _settingsProvider.GetSettings().MonitoringGpuI2CEnable = value;

                RaisePropertyChanged2(nameof(IsGpuI2CEnabled));
            }
        }

        public bool IsDriveScanEnabled
        {
            get => _settingsProvider.GetSettings().MonitoringDriveScanEnable;
            set
            {
                _settingsProvider.GetSettings().MonitoringDriveScanEnable = value;

                RaisePropertyChanged2(nameof(IsDriveScanEnabled));
            }
        }

        public bool IsCsmiSasEnabled
        {
            get => _settingsProvider.GetSettings().MonitoringCsmiSasEnable;
            set
            {
                _settingsProvider.GetSettings().MonitoringCsmiSasEnable = value;

                RaisePropertyChanged2(nameof(IsCsmiSasEnabled));
            }
        }

        public bool IsImeEnabled
        {
            get => _settingsProvider.GetSettings().MonitoringImeEnable;
            set
            {
                _settingsProvider.GetSettings().MonitoringImeEnable = value;

                RaisePropertyChanged2(nameof(IsImeEnabled));
            }
        }

        public bool IsCorsairAsetekEnabled
        {
            get => _settingsProvider.GetSettings().MonitoringCorsairAsetekEnable;
            set
            {
                _settingsProvider.GetSettings().MonitoringCorsairAsetekEnable = value;

                RaisePropertyChanged2(nameof(IsCorsairAsetekEnabled));
            }
        }

        public bool IsDebugModeEnabled
        {
            get => _settingsProvider.GetSettings().MonitoringDebugModeEnable;
            set
            {
                _settingsProvider.GetSettings().MonitoringDebugModeEnable = value;

                RaisePropertyChanged2(nameof(IsDebugModeEnabled));
            }
        }

        /// <summary>
        /// This is the FirstOrDefault predicate used in the constructor. It casts the item's Value
        /// to the unit enum and compares it with the stored monitoring unit, so the matching item
        /// becomes the initial selection.
        /// </summary>
        private bool IsStoredMonitoringUpdateIntervalUnit(IInstructionSetItem item)
        {
            return (MonitoringUpdateIntervalTimeUnit)item.Value == _settingsProvider.GetSettings().MonitoringUpdateIntervalUnit;
        }

        /// <summary>
        /// This makes the same comparison against the stored graph unit, and gives the graph
        /// ComboBox its initial selection.
        /// </summary>
        private bool IsStoredGraphUpdateIntervalUnit(IInstructionSetItem item)
        {
            return (MonitoringUpdateIntervalTimeUnit)item.Value == _settingsProvider.GetSettings().GraphUpdateIntervalUnit;
        }
}
