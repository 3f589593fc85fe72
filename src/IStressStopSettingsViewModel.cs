/// <summary>
/// Bindable stop conditions for stress tests: a critical temperature switch with an integer
/// threshold, stop on error, and stop on WHEA error. Each has a title, a tooltip and disabled and
/// enabled labels. Only the temperature also has a value and a unit label.
/// </summary>
public interface IStressStopSettingsViewModel : System.ComponentModel.INotifyPropertyChanged
{
    string CardTitle { get; }
    
    bool IsCriticalTemperatureEnabled { get; set; }
    
    int CriticalTemperatureValue { get; set; }
    
    bool IsStopOnErrorEnabled { get; set; }
    string CriticalTemperatureTitle { get; }
    
    string CriticalTemperatureToolTip { get; }
    
    string CriticalTemperatureDisabled { get; }
    
    string CriticalTemperatureEnabledLabel { get; }
    
    string CriticalTemperatureEnabledUnitLabel { get; }
    
    string StopOnErrorTitle { get; }
    
    string StopOnErrorToolTip { get; }
    
    string StopOnErrorDisabled { get; }
    
    string StopOnErrorEnabled { get; }
    
    bool IsStopOnWheaErrorEnabled { get; set; }
    
    string StopOnWheaErrorTitle { get; }
    
    string StopOnWheaErrorToolTip { get; }
    
    string StopOnWheaErrorDisabled { get; }
    string StopOnWheaErrorEnabled { get; }
}
