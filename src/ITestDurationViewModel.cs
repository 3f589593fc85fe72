/*
 * Bindable test duration settings: a schedule period, an infinite flag with matching visibilities
 * for the infinite and timed views, and a duration held as a total and as hours and minutes, with
 * a flag for hour-based input.
 */
using System.ComponentModel;
using System.Windows;

#pragma warning disable 1591

public interface ITestDurationViewModel : INotifyPropertyChanged {
    string ScheduleLabel { get; }
    string ScheduleDescription1 { get; }
    string ScheduleDescription2 { get; }

    string TestDurationInputTitle { get; }
    string HoursLabel { get; }
    string MinutesLabel { get; }
    ITestSchedulePeriod Period { get; set; }

    bool IsInfinite { get; set; }
    Visibility IsInfiniteVisibility { get; }
    Visibility IsTimedVisibility { get; }

    bool IsTestDurationInHours { get; set; }
    int Duration { get; set; }
    int DurationInHours { get; set; }
    int DurationInMinutes { get; set; }
    string DurationTitle { get; }
    string DurationToolTip { get; }
}
