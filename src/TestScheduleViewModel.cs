/*
 * Presents one schedule execution to a WPF view: elapsed and total time, a localized state text,
 * and an icon and brush that follow the most severe log line. Assigning ScheduleExecution hooks
 * that execution's change and completion events, passes its logs to the log view model and passes
 * its current result to the summary view model. Later events run on the UI thread and become
 * PropertyChanged for the affected bound properties, often with an empty name that refreshes them
 * all. Several properties read the execution without a null check, so bindings to them expect an
 * execution to have been assigned.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests;
using GarteVio.Interfaces.Models.Tests;
using GarteVio.Models.Schedule;

public sealed class TestScheduleViewModel : NotifyPropertyChangedBase, ITestTimerViewModel, INotifyPropertyChanged
{
    /// <summary>
    /// Shared by all instances and built from the same resolved string as the default colour set in
    /// the constructor.
    /// </summary>
    private static readonly Brush DefaultBrush =
        (SolidColorBrush)new BrushConverter().ConvertFrom(StringResolver.ResolveString(-406649692));

    private readonly Color _defaultColor;
    private Color _currentColor;
    private bool _startAnimation;
    private readonly ILocalizer _localizer;
    private SolidColorBrush _currentColorBrush;
    private ScheduleExecution _scheduleExecution;
    private readonly IScheduleExecutor _scheduleExecutor;
    private readonly SettingsProvider _settingsProvider;
    private readonly ITestResultViewModel _testSummaryUserControlViewModel;
    private readonly ILogViewModel _logUserControlViewModel;
    private readonly Func<double, string> _valueFormatter;

    public TestScheduleViewModel(ILocalizer localizer, ITestResultViewModel testSummaryUserControlViewModel, SettingsProvider settingsProvider, ILogViewModel logUserControlViewModel, IScheduleExecutor scheduleExecutor, Dispatcher dispatcher)
    {
        _localizer = localizer;
        _logUserControlViewModel = logUserControlViewModel;
        _scheduleExecutor = scheduleExecutor;
        _testSummaryUserControlViewModel = testSummaryUserControlViewModel;
        _settingsProvider = settingsProvider;

        // A change of one settings property is raised again as a change of a property on this view
        // model.
        _settingsProvider.GetSettings().PropertyChanged += (sender, args) =>
        {
            if (args.PropertyName == StringResolver.ResolveString(-406590541))
            {
                RaisePropertyChanged2(StringResolver.ResolveString(-406622485));
            }
        };

        _defaultColor = (Color)ColorConverter.ConvertFromString(StringResolver.ResolveString(-406649692));
        // The chart formatter returns an empty string for every value.
        _valueFormatter = value => string.Empty;
        // Goes through the CurrentColor setter, so the matching brush is built at the same time
        // when the value changes.
        CurrentColor = _defaultColor;
        _localizer.PropertyChanged += LocalizerPropertyChanged;
    }

    public ITestResultViewModel TestSummaryUserControlViewModel => _testSummaryUserControlViewModel;

    public ILogViewModel LogUserControlViewModel => _logUserControlViewModel;

    public ScheduleExecution ScheduleExecution
    {
        get => _scheduleExecution;
        set
        {
            // The previous execution is kept so its handlers can be detached once the new value is
            // stored; without that step the old execution would keep updating this view model.
            var oldValue = _scheduleExecution;

            if (!SetReference(ref _scheduleExecution, value, null, StringResolver.ResolveString(-406634273)))
            {
                return;
            }

            if (oldValue != null)
            {
                oldValue.PropertyChanged -= ScheduleExecutionPropertyChanged;
                oldValue.RemoveCompletedHandler(ScheduleExecutionCompleted);
            }

            _scheduleExecution.PropertyChanged += ScheduleExecutionPropertyChanged;
            _scheduleExecution.AddCompletedHandler(ScheduleExecutionCompleted);

            // The log view model is pointed at the new execution's logs, and the summary gets the
            // current period's result if a period already exists.
            LogUserControlViewModel.Log = _scheduleExecution.Log;
            LogUserControlViewModel.ScheduleUploadLog = _scheduleExecution.UploadLog;

            if (_scheduleExecution.CurrentPeriodExecution != null)
            {
                TestSummaryUserControlViewModel.TestResult = ScheduleExecution.CurrentPeriodExecution.Result;
            }

            // An empty name tells WPF that every binding on this object must be re-read.
            RaisePropertyChanged2(string.Empty);
        }
    }

    /// <summary>
    /// Attached to a period execution from ScheduleExecutionPropertyChanged; it reacts to one
    /// property name only and then copies that period's result to the summary.
    /// </summary>
    private void CurrentPeriodExecutionPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName != StringResolver.ResolveString(-406588223))
        {
            return;
        }

        TestSummaryUserControlViewModel.TestResult = ScheduleExecution.CurrentPeriodExecution.Result;
    }

    /// <summary>
    /// On completion, the final result of the current period, if there is one, is copied to the
    /// summary and every binding refreshes; the null-conditional covers an execution that was
    /// cleared.
    /// </summary>
    private void ScheduleExecutionCompleted(object sender, EventArgs e)
    {
        var periodExecution = ScheduleExecution?.CurrentPeriodExecution;

        if (periodExecution != null)
        {
            TestSummaryUserControlViewModel.TestResult = periodExecution.Result;
        }

        RaisePropertyChanged2(string.Empty);
    }

    /// <summary>
    /// Info keeps the default brush, Warning is yellow and Error is red; any other TestLogLineType
    /// throws, so a new enum value needs a case here and in IconKind.
    /// </summary>
    public Brush IconBrush
    {
        get
        {
            if (_scheduleExecution == null)
            {
                return DefaultBrush;
            }

            switch (_scheduleExecution.MaxTestLogLineType)
            {
                case TestLogLineType.Info:
                    return DefaultBrush;
                case TestLogLineType.Warning:
                    return Brushes.Yellow;
                case TestLogLineType.Error:
                    return Brushes.Red;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Mirrors IconBrush: a check circle for no execution or Info, an alert box for Warning and an
    /// alert decagram for Error.
    /// </summary>
    public PackIconKind IconKind
    {
        get
        {
            if (_scheduleExecution == null)
            {
                return PackIconKind.CheckCircle;
            }

            switch (_scheduleExecution.MaxTestLogLineType)
            {
                case TestLogLineType.Info:
                    return PackIconKind.CheckCircle;
                case TestLogLineType.Warning:
                    return PackIconKind.AlertBox;
                case TestLogLineType.Error:
                    return PackIconKind.AlertDecagram;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Zero when no execution is assigned, so DisplayTimeStr then formats a zero duration.
    /// </summary>
    public TimeSpan Elapsed => ScheduleExecution?.Elapsed ?? TimeSpan.Zero;

    public string DisplayTimeStr => global::ValueFormatter.FormatDuration(Elapsed);

    public string TotalTimeStr
    {
        get
        {
            if (_scheduleExecution == null)
            {
                return string.Empty;
            }

            return global::ValueFormatter.FormatDuration(_scheduleExecution.TotalDuration);
        }
    }

    public double ElapsedSeconds => Elapsed.TotalSeconds;

    /// <summary>
    /// Elapsed time as a share of the total: 90 s of 300 s gives 90 / 300 * 100 = 30; a zero total
    /// gives infinity or NaN from floating-point division rather than an exception.
    /// </summary>
    public double ElapsedPercent => Elapsed.TotalSeconds / _scheduleExecution.TotalDuration.TotalSeconds * 100d;

    public bool IsBusyAnimated
    {
        get
        {
            var execution = _scheduleExecution;

            if (execution == null)
            {
                return false;
            }

            // False without an execution, otherwise whatever IsActive reports for its state.
            return TestMachineStateExtensions.IsActive(execution.State);
        }
    }

    public TimeSpan TotalTestDuration => _scheduleExecution.TotalDuration;

    public double TotalTestTimeSeconds => _scheduleExecution.TotalDuration.TotalSeconds;

    /// <summary>
    /// Each change of colour replaces CurrentColorBrush with a new brush of that colour, so
    /// bindings to either property stay in step.
    /// </summary>
    public Color CurrentColor
    {
        get => _currentColor;
        private set
        {
            if (!SetStruct(ref _currentColor, value, null, StringResolver.ResolveString(-406619128)))
            {
                return;
            }

            CurrentColorBrush = new SolidColorBrush(_currentColor);
        }
    }

    public bool StartAnimation
    {
        get => _startAnimation;
        set => SetStruct(ref _startAnimation, value, null, StringResolver.ResolveString(-406634249));
    }

    /// <summary>
    /// A finished run (Done) is described by its result, each result mapped to a localizer key, and
    /// a result without a case throws; otherwise Idle and PeriodExecution have their own texts and
    /// every other state shares a fallback text.
    /// </summary>
    public string State
    {
        get
        {
            if (_scheduleExecution.State == TestMachineState.Done)
            {
                switch (_scheduleExecution.Result)
                {
                    case ScheduleExecutionResult.Finished:
                        return _localizer[StringResolver.ResolveString(-406634496)];
                    case ScheduleExecutionResult.Cancelled:
                        return _localizer[StringResolver.ResolveString(-406634472)];
                    case ScheduleExecutionResult.Overheat:
                        return _localizer[StringResolver.ResolveString(-406634447)];
                    case ScheduleExecutionResult.Crashed:
                        return _localizer[StringResolver.ResolveString(-406634423)];
                    case ScheduleExecutionResult.ErrorFound:
                        return _localizer[StringResolver.ResolveString(-406634400)];
                    case ScheduleExecutionResult.WheaErrorFound:
                        return _localizer[StringResolver.ResolveString(-406634110)];
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            var state = _scheduleExecution.State;

            if (state == TestMachineState.Idle)
            {
                return _localizer[StringResolver.ResolveString(-406634056)];
            }

            if (state == TestMachineState.PeriodExecution)
            {
                return _localizer[StringResolver.ResolveString(-406634079)];
            }

            return _localizer[StringResolver.ResolveString(-406634017)];
        }
    }

    /// <summary>
    /// Shown only when the run ended with Overheat, which is when OverheatSensorName is meant to be
    /// displayed.
    /// </summary>
    public Visibility OverheatSensorNameVisibility
    {
        get
        {
            if (_scheduleExecution.Result != ScheduleExecutionResult.Overheat)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    /// <summary>
    /// True only when a current period exists and its test type is not a benchmark.
    /// </summary>
    public bool ShowTotalOrInfiniteTime
    {
        get
        {
            var periodExecution = _scheduleExecution?.CurrentPeriodExecution;

            return periodExecution != null && !TestTypeExtensions.IsBenchmark(periodExecution.TestType);
        }
    }

    /// <summary>
    /// False when there is no execution or no schedule.
    /// </summary>
    public bool HasInfinitePeriod => _scheduleExecution?.Schedule?.HasInfinitePeriod ?? false;

    public string OverheatSensorName => _scheduleExecution?.OverheatSensorName ?? string.Empty;

    public SolidColorBrush CurrentColorBrush
    {
        get => _currentColorBrush;
        private set => SetReference(ref _currentColorBrush, value, null, StringResolver.ResolveString(-406619097));
    }

    public Func<double, string> ValueFormatter => _valueFormatter;

    /// <summary>
    /// Only sets the flag the view animates on; nothing in this class sets it back to false.
    /// </summary>
    public void RefreshTimer()
    {
        StartAnimation = true;
    }

    /// <summary>
    /// The handler body runs through UiDispatcher.RunOnUiThread so PropertyChanged is raised on the
    /// UI thread; each recognised property name maps to a set of dependent property names, and one
    /// of them refreshes everything.
    /// </summary>
    private void ScheduleExecutionPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        UiDispatcher.RunOnUiThread(() =>
        {
            var propertyName = e.PropertyName;

            if (propertyName == StringResolver.ResolveString(-406588227))
            {
                RaisePropertyChanged2(string.Empty);
                return;
            }

            if (propertyName == StringResolver.ResolveString(-406588245))
            {
                RaisePropertyChanged2(StringResolver.ResolveString(-406588245));
                RaisePropertyChanged2(StringResolver.ResolveString(-406634356));
                RaisePropertyChanged2(StringResolver.ResolveString(-406634343));
                RaisePropertyChanged2(StringResolver.ResolveString(-406634318));
                return;
            }

            if (propertyName == StringResolver.ResolveString(-406588169))
            {
                RaisePropertyChanged2(StringResolver.ResolveString(-406624555));
                RaisePropertyChanged2(StringResolver.ResolveString(-406634289));
                return;
            }

            // When this property changes, the new current period gets a handler for its own result
            // updates, and its result is copied to the summary at once.
            if (propertyName == StringResolver.ResolveString(-406588206))
            {
                var periodExecution = ScheduleExecution.CurrentPeriodExecution;

                if (periodExecution != null)
                {
                    periodExecution.PropertyChanged += CurrentPeriodExecutionPropertyChanged;
                    TestSummaryUserControlViewModel.TestResult = periodExecution.Result;
                }
            }
        });
    }

    /// <summary>
    /// A language change re-reads every binding so State and the other localized texts update.
    /// </summary>
    private void LocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
