/*
 * Contract for the safety settings card. It covers a critical temperature limit, with an enable
 * flag and an integer value, and switches for stopping on errors and on WHEA errors. Each option
 * has a title, a tooltip and labels for its disabled and enabled states.
 */
using System.ComponentModel;

public interface ISecuritySettingsViewModel : INotifyPropertyChanged
{
    string CardTitle { get; }

    string CriticalTemperatureTitle { get; }

    string CriticalTemperatureToolTip { get; }

    string CriticalTemperatureDisabled { get; }

    string CriticalTemperatureEnabledLabel { get; }

    string CriticalTemperatureEnabledUnitLabel { get; }

    string StopOnErrorTitle { get; }

    string StopOnErrorToolTip { get; }

    string StopOnErrorDisabled { get; }

    string StopOnErrorEnabled { get; }

    bool IsCriticalTemperatureEnabled { get; set; }

    int CriticalTemperatureValue { get; set; }

    bool IsStopOnErrorEnabled { get; set; }

    bool IsStopOnWheaErrorEnabled { get; set; }

    string StopOnWheaErrorTitle { get; }

    string StopOnWheaErrorToolTip { get; }

    string StopOnWheaErrorDisabled { get; }

    string StopOnWheaErrorEnabled { get; }
}
