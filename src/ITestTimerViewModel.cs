/*
 * Bindable progress for a running test: elapsed and total time as TimeSpans, seconds and display
 * strings, a percent, and a color, brush and Material Design icon for the state. It also carries
 * an overheat sensor name with its visibility, a value formatter, and nested log and summary view
 * models.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;

#pragma warning disable 1591

public interface ITestTimerViewModel : INotifyPropertyChanged {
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
    Func<double, string> ValueFormatter { get; }
    ILogViewModel LogUserControlViewModel { get; }
    Brush IconBrush { get; }
    PackIconKind IconKind { get; }
    string TotalTimeStr { get; }
    bool HasInfinitePeriod { get; }
    bool ShowTotalOrInfiniteTime { get; }
    ITestResultViewModel TestSummaryUserControlViewModel { get; }
    ScheduleExecution? ScheduleExecution { get; set; }
    void RefreshTimer();
}
