/*
 * Backs the security settings card: localized labels, three on/off switches and a temperature
 * limit. Label properties read the localizer on every access, and any localizer change is relayed
 * as a refresh of all properties. Setters write changes into the settings object, and the
 * temperature values also go into the sensor monitor. The constructor assigns through the setters,
 * so stored settings take the same path.
 */
using System;

internal sealed class SecuritySettingsViewModel : NotifyPropertyChangedBase, IStressStopSettingsViewModel
{
    private readonly SettingsProvider _settings;
    private readonly ILocalizer _languageViewModel;
    private readonly ISensorMonitor _settingsModel;

    private bool _isCriticalTemperatureEnabled;
    private bool _isStopOnErrorEnabled;
    private bool _isStopOnWheaErrorEnabled;


    public SecuritySettingsViewModel(SettingsProvider settings, ILocalizer languageViewModel, ISensorMonitor settingsModel)
    {
        _settings = settings;
        _languageViewModel = languageViewModel;
        _settingsModel = settingsModel;

        // Without this relay, labels would keep the old language after the localizer switches.
        _languageViewModel.PropertyChanged += _languageViewModel_PropertyChanged;

        // Assigning through the property runs its setter. When SetStruct returns true, the stored
        // alert flag is also copied into _settingsModel.
        IsCriticalTemperatureEnabled = settings.GetSettings().IsTemperatureAlertValueEnabled;
        IsStopOnErrorEnabled = _settings.GetSettings().StopOnError;
        IsStopOnWheaErrorEnabled = _settings.GetSettings().StopOnWheaError;
    }

    public string CardTitle => _languageViewModel[nameof(Strings.Security)];
    public string CriticalTemperatureTitle => _languageViewModel[nameof(Strings.CriticalTemperature)];
    public string CriticalTemperatureToolTip => _languageViewModel[nameof(Strings.CriticalTemperatureToolTip)];
    /// <summary>
    /// Several labels share the Disabled and Enabled keys, so each switch gets its own bindable
    /// pair.
    /// </summary>
    public string CriticalTemperatureDisabled => _languageViewModel[nameof(Strings.Disabled)];
    public string CriticalTemperatureEnabledLabel => _languageViewModel[nameof(Strings.Enabled)];
    public string CriticalTemperatureEnabledUnitLabel => _languageViewModel[nameof(Strings.CelsiusUnit)];
    public string StopOnErrorTitle => _languageViewModel[nameof(Strings.StopOnError)];
    public string StopOnErrorToolTip => _languageViewModel[nameof(Strings.StopOnErrorToolTip)];
    public string StopOnWheaErrorTitle => _languageViewModel[nameof(Strings.StopOnWheaError)];
    public string StopOnWheaErrorToolTip => _languageViewModel[nameof(Strings.StopOnWheaErrorToolTip)];
    public string StopOnErrorDisabled => _languageViewModel[nameof(Strings.Disabled)];
    public string StopOnErrorEnabled => _languageViewModel[nameof(Strings.Enabled)];
    public string StopOnWheaErrorDisabled => _languageViewModel[nameof(Strings.Disabled)];
    public string StopOnWheaErrorEnabled => _languageViewModel[nameof(Strings.Enabled)];

    public bool IsCriticalTemperatureEnabled
    {
        get => _isCriticalTemperatureEnabled;
        set
        {
            // Both targets are written only when SetStruct returns true, which keeps the monitor
            // and the stored settings in step with the field.
            if (SetStruct(ref _isCriticalTemperatureEnabled, value, null, nameof(IsCriticalTemperatureEnabled)))
            {
                _settingsModel.IsTemperatureAlertValueEnabled = value;
                _settings.GetSettings().IsTemperatureAlertValueEnabled = value;
            }
        }
    }

    public int CriticalTemperatureValue
    {
        // There is no backing field: the value lives in the sensor monitor, and the setting is
        // written only on assignment.
        get => _settingsModel.TemperatureAlertValue;
        set
        {
            _settingsModel.TemperatureAlertValue = value;
            _settings.GetSettings().TemperatureAlertValue = value;
            // The empty name refreshes every binding, not just this one. Both writes happen even
            // when the value is unchanged.
            RaisePropertyChanged2(String.Empty);
        }
    }

    public bool IsStopOnErrorEnabled
    {
        get => _isStopOnErrorEnabled;
        set
        {
            if (SetStruct(ref _isStopOnErrorEnabled, value, null, nameof(IsStopOnErrorEnabled)))
            {
                // Unlike the temperature flag, this switch updates only the settings and leaves
                // the monitor untouched.
                _settings.GetSettings().StopOnError = value;
            }
        }
    }

    public bool IsStopOnWheaErrorEnabled
    {
        get => _isStopOnWheaErrorEnabled;
        set
        {
            if (SetStruct(ref _isStopOnWheaErrorEnabled, value, null, nameof(IsStopOnWheaErrorEnabled)))
            {
                _settings.GetSettings().StopOnWheaError = value;
            }
        }
    }
    
    private void _languageViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Relays any localizer change as an all-properties change.
        RaisePropertyChanged2(String.Empty);
    }
}
