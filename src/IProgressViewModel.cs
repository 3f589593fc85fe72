/*
 * Progress display for a running test: elapsed time as a TimeSpan, in seconds and as a percent,
 * plus the total duration and time strings. It also has a color, brush and icon, a state string,
 * an overheat sensor name with its visibility, and a log view model. The schedule execution is
 * settable.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;

public interface IProgressViewModel : INotifyPropertyChanged
{
    TimeSpan Elapsed { get; }
    string DisplayTimeStr { get; }
    double ElapsedSeconds { get; }
    double ElapsedPercent { get; }
    bool IsBusyAnimated { get; }
    TimeSpan TotalTestDuration { get; }
    double TotalTestTimeSeconds { get; }
    Color CurrentColor { get; }
    bool StartAnimation { get; set; }
    string State { get; }
    Visibility OverheatSensorNameVisibility { get; }
    string OverheatSensorName { get; }
    SolidColorBrush CurrentColorBrush { get; }
    /// <summary>
    /// Turns a double into display text.
    /// </summary>
    Func<double, string> ValueFormatter { get; }
    ILogViewModel LogUserControlViewModel { get; }
    Brush IconBrush { get; }
    PackIconKind IconKind { get; }
    string TotalTimeStr { get; }
    /// <summary>
    /// Two separate flags, so an infinite period and whether a total or infinite time is shown can
    /// be reported independently.
    /// </summary>
    bool HasInfinitePeriod { get; }
    bool ShowTotalOrInfiniteTime { get; }
    ITestItem2 TestSummaryUserControlViewModel { get; }
    ITestExecution ScheduleExecution { get; set; }

    void ResetProgress();
}
