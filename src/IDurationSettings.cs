/*
 * Bindable duration editor for a schedule period: an infinite flag with two matching Visibility
 * values, hour and minute amounts, and a flag choosing hours as the unit.
 */
using System.ComponentModel;
using System.Windows;

public interface IDurationSettings : INotifyPropertyChanged
{
    ITestSchedulePeriod Period { get; set; }

    bool IsInfinite { get; set; }

    int DurationInHours { get; set; }

    int DurationInMinutes { get; set; }

    Visibility IsInfiniteVisibility { get; }

    Visibility IsTimedVisibility { get; }

    bool IsTestDurationInHours { get; set; }

    int Duration { get; set; }

    string HLabel { get; }

    string MinLabel { get; }

    string InfiniteLabel { get; }
}
