/*
 * Backs the stop-conditions settings card: localized titles and tooltips, three toggles and a
 * temperature limit. Each toggle keeps its own field and, when it actually changes, writes the new
 * value into the stored test settings; the temperature flag and value also go into the monitoring
 * data. Labels are fetched from the localization service on every get, and its change event
 * refreshes them all.
 */
using System.ComponentModel;

internal sealed class StopConditionsViewModel : ViewModelBase, ISecuritySettingsViewModel, INotifyPropertyChanged {
	private readonly IStorageProvider _appliedTestSettings;
	private readonly ILocalizationService _stringResources;
	private readonly IMonitoringData _settings;
	private bool _isTemperatureEnabled;
	private bool _stopOnError;
	private bool _stopOnWheaError;
	public StopConditionsViewModel(IStorageProvider settings, ILocalizationService s, IMonitoringData x) {
		_appliedTestSettings = settings;
		_stringResources = s;
		_settings = x;
		_stringResources.PropertyChanged += OnStringResourcesPropertyChanged;
		// Assigned through the properties, not the fields: fields start false, so a stored true
		// passes SetValue and is also copied into the monitoring data and written back to the
		// settings, while a stored false changes nothing.
		IsCriticalTemperatureEnabled = settings.Settings().IsTemperatureAlertValueEnabled;
		IsStopOnErrorEnabled = _appliedTestSettings.Settings().StopOnError;
		IsStopOnWheaErrorEnabled = _appliedTestSettings.Settings().StopOnWheaError;
	}
	public string CardTitle => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_CardTitle"];
	public string CriticalTemperatureTitle => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_CriticalTemperatureTitle"];
	public string CriticalTemperatureToolTip => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_CriticalTemperatureToolTip"];
	public string CriticalTemperatureDisabled => _stringResources["LANDARA_ViewModel_Misc_Disabled"];
	public string CriticalTemperatureEnabledLabel => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_CriticalTemperatureEnabledLabel"];
	public string CriticalTemperatureEnabledUnitLabel => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_CriticalTemperatureEnabledUnitLabel"];
	public string StopOnErrorTitle => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_StopOnErrorTitle"];
	public string StopOnErrorToolTip => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_StopOnErrorToolTip"];
	public string StopOnWheaErrorTitle => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_StopOnWheaErrorTitle"];
	public string StopOnWheaErrorToolTip => _stringResources["LANDARA_ViewModel_EndConditionSettingCard_StopOnWheaErrorToolTip"];
	public string StopOnErrorDisabled => _stringResources["LANDARA_ViewModel_Misc_Disabled"];
	public string StopOnErrorEnabled => _stringResources["LANDARA_ViewModel_Misc_Enabled"];
	public string StopOnWheaErrorDisabled => _stringResources["LANDARA_ViewModel_Misc_Disabled"];
	public string StopOnWheaErrorEnabled => _stringResources["LANDARA_ViewModel_Misc_Enabled"];
	public bool IsCriticalTemperatureEnabled {
		get => _isTemperatureEnabled;
		set {
			// SetValue returning false means the value was unchanged, so nothing is written out.
			if (!this.SetValue(ref _isTemperatureEnabled, value)) {
				return;
			}
			_settings.IsTemperatureAlertValueEnabled = value;
			_appliedTestSettings.Settings().IsTemperatureAlertValueEnabled = value;
		}
	}
	public int CriticalTemperatureValue {
		// No backing field: the value lives in the monitoring data, and the setter raises change
		// notification on every assignment, even an equal one.
		get => _settings.TemperatureAlertValue;
		set {
			_settings.TemperatureAlertValue = value;
			_appliedTestSettings.Settings().TemperatureAlertValue = value;
			OnPropertyChanged(nameof(CriticalTemperatureValue));
		}
	}
	public bool IsStopOnErrorEnabled {
		get => _stopOnError;
		set {
			if (!this.SetValue(ref _stopOnError, value)) {
				return;
			}
			_appliedTestSettings.Settings().StopOnError = value;
		}
	}
	public bool IsStopOnWheaErrorEnabled {
		get => _stopOnWheaError;
		set {
			if (!this.SetValue(ref _stopOnWheaError, value)) {
				return;
			}
			_appliedTestSettings.Settings().StopOnWheaError = value;
		}
	}
	private void OnStringResourcesPropertyChanged(object sender, PropertyChangedEventArgs e) {
		// An empty name marks all properties changed, so every localized string is fetched again
		// after a language switch.
		OnPropertyChanged(string.Empty);
	}
}
