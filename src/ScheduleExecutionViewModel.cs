/*
 * Presents one schedule execution to a progress view: elapsed and total time, a localized state
 * text, an icon and brush chosen by the worst log line seen, and overheat details. Assigning
 * ScheduleExecution moves the event subscriptions from the old execution to the new one. It also
 * hands the new execution's logs and current test result to the log and summary view models. After
 * that, property changes of the execution are relayed on the UI dispatcher as targeted
 * notifications, and each appended log line pushes the latest result to the summary and refreshes
 * every binding.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests;
using GarteVio.Interfaces.Models.Tests;
using GarteVio.Models.Schedule;

public sealed class ScheduleExecutionViewModel : ViewModelBase, IProgressViewModel, INotifyPropertyChanged
{
  private readonly ILocalizationService _languageDictionary;
  private readonly ITestItem2 _summaryUserControlViewModel;
  private readonly ILogViewModel _logUserControlViewModel;
  private readonly IStorageProvider _storageProvider;
  private readonly IScheduleExecutor _scheduleExecutor;
  private Color _currentColor;
  private bool _startAnimation;
  /// <summary>
  /// Parsed once from Constant.OccColorMedium2 and used as the starting CurrentColor;
  /// NormalIconBrush below is built from the same constant.
  /// </summary>
  private readonly System.Windows.Media.Color _hertzColorValue;
  private System.Windows.Media.SolidColorBrush _currentColorBrush;
  private ITestExecution _scheduleExecution;

  public ScheduleExecutionViewModel(ILocalizationService languageDictionary,
    ITestItem2 summaryUserControlViewModel, IStorageProvider storageProvider,
    ILogViewModel logUserControlViewModel, IScheduleExecutor scheduleExecutor,
    IScheduleUploadViewModel2 scheduleUploadViewModel)
  {
    _languageDictionary = languageDictionary;
    _logUserControlViewModel = logUserControlViewModel;
    _scheduleExecutor = scheduleExecutor;
    _summaryUserControlViewModel = summaryUserControlViewModel;
    _storageProvider = storageProvider;
    _storageProvider.Settings().PropertyChanged += OnSettingsPropertyChanged;

    _hertzColorValue =
      (System.Windows.Media.Color)
      System.Windows.Media.ColorConverter.ConvertFromString(Constant.OccColorMedium2);

    // The formatter ignores its input and always returns an empty string.
    ValueFormatter = value => string.Empty;

    // Setting through the property also creates CurrentColorBrush, since the brush is only built
    // when the color changes.
    CurrentColor = _hertzColorValue;

    _languageDictionary.PropertyChanged += OnLanguageChanged;
  }

  private static readonly Brush NormalIconBrush =
    (Brush)new BrushConverter().ConvertFrom(Constant.OccColorMedium2);

  public ITestItem2 TestSummaryUserControlViewModel => _summaryUserControlViewModel;

  public ILogViewModel LogUserControlViewModel => _logUserControlViewModel;

  /// <summary>
  /// Gets or sets the schedule execution that is viewed by the current instance of <see cref="ScheduleExecutionViewModel"/>.
  /// </summary>
  public ITestExecution ScheduleExecution
  {
    get => _scheduleExecution;
    set
    {
      // The old value has to be captured first, because SetAndNotifyIfChanged overwrites the
      // field. Returning when nothing changed avoids subscribing the same handlers twice.
      var oldScheduleExecution = _scheduleExecution;
      if (!SetAndNotifyIfChanged(ref _scheduleExecution, value))
      {
        return;
      }

      if (oldScheduleExecution is not null)
      {
        oldScheduleExecution.PropertyChanged -=
          ScheduleExecutionOnPropertyChanged;
        oldScheduleExecution.RemoveLogChangedHandler(
          ScheduleExecutionOnLogAppended);
      }

      _scheduleExecution.PropertyChanged +=
        ScheduleExecutionOnPropertyChanged;
      _scheduleExecution.AddLogChangedHandler(
        ScheduleExecutionOnLogAppended);

      // The log view model is pointed at this execution's log and upload log, so switching
      // executions switches what the log view shows.
      LogUserControlViewModel.Log = _scheduleExecution.Log;
      LogUserControlViewModel.ScheduleUploadLog = _scheduleExecution.UploadLog;

      if (_scheduleExecution.CurrentPeriodExecution != null)
      {
        TestSummaryUserControlViewModel.TestResult = ScheduleExecution.CurrentPeriodExecution.Result;
      }

      NotifyOfPropertyChange(string.Empty);
    }
  }

  /// <summary>
  /// Only a change of the period's Result is relayed. This handler is attached when the execution
  /// announces a new CurrentPeriodExecution.
  /// </summary>
  private void OnCurrentPeriodExecutionChanged(object sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName != nameof(ITestExecutionRecord.Result))
    {
      return;
    }

    TestSummaryUserControlViewModel.TestResult = ScheduleExecution.CurrentPeriodExecution.Result;
  }

  /// <summary>
  /// Each appended log line pushes the current period's result to the summary and re-notifies every
  /// property, which also re-evaluates IconBrush and IconKind against the new worst line type.
  /// </summary>
  private void ScheduleExecutionOnLogAppended(object sender, EventArgs e)
  {
    if (ScheduleExecution.CurrentPeriodExecution != null)
    {
      TestSummaryUserControlViewModel.TestResult = ScheduleExecution.CurrentPeriodExecution.Result;
    }
    NotifyOfPropertyChange(string.Empty);
  }

  public Brush IconBrush
  {
    get
    {
      if (_scheduleExecution == null)
      {
        return NormalIconBrush;
      }

      // Info, Warning and Error map to the normal, yellow and red brushes; any other line type
      // throws ArgumentOutOfRangeException.
      return _scheduleExecution.MaxTestLogLineType switch
      {
        TestLogLineType.Info => NormalIconBrush,
        TestLogLineType.Warning => Brushes.Yellow,
        TestLogLineType.Error => Brushes.Red,
        _ => throw new ArgumentOutOfRangeException()
      };
    }
  }

  public PackIconKind IconKind
  {
    get
    {
      if (_scheduleExecution == null)
      {
        return PackIconKind.CheckCircle;
      }

      return _scheduleExecution.MaxTestLogLineType switch
      {
        TestLogLineType.Info => PackIconKind.CheckCircle,
        TestLogLineType.Warning => PackIconKind.AlertBox,
        TestLogLineType.Error => PackIconKind.AlertDecagram,
        _ => throw new ArgumentOutOfRangeException()
      };
    }
  }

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
  /// For 90 s elapsed of a 360 s total this gives 90 / 360 * 100 = 25. The arithmetic is double, so
  /// a zero total yields infinity or NaN instead of an exception.
  /// </summary>
  public double ElapsedPercent => (Elapsed.TotalSeconds / _scheduleExecution.TotalDuration.TotalSeconds) * 100;

  public bool IsBusyAnimated => _scheduleExecution?.State.IsBusy() ?? false;

  public TimeSpan TotalTestDuration => _scheduleExecution.TotalDuration;

  public double TotalTestTimeSeconds => _scheduleExecution.TotalDuration.TotalSeconds;

  public Color CurrentColor
  {
    get => _currentColor;
    private set
    {
      if (!SetAndNotifyIfChanged(ref _currentColor, value))
      {
        return;
      }

      CurrentColorBrush = new System.Windows.Media.SolidColorBrush(_currentColor);
    }
  }

  public bool StartAnimation
  {
    get => _startAnimation;
    set => SetAndNotifyIfChanged(ref _startAnimation, value);
  }

  /// <summary>
  /// This sets StartAnimation to true; because the setter notifies only on change, a call while it
  /// is already true raises nothing.
  /// </summary>
  public void ResetProgress()
  {
    StartAnimation = true;
  }

  public string State
  {
    get
    {
      // A finished execution shows its result; any other state shows the machine state, with
      // unknown states falling back to the Undefined text, while an unknown result throws.
      if (_scheduleExecution.State == TestMachineState.Done)
      {
        return _scheduleExecution.Result switch
        {
          ScheduleExecutionResult.Finished => _languageDictionary["Enum.TestSummary.Finished"],
          ScheduleExecutionResult.Cancelled => _languageDictionary["Enum.TestSummary.Cancelled"],
          ScheduleExecutionResult.Overheat => _languageDictionary["Enum.TestSummary.Overheat"],
          ScheduleExecutionResult.Crashed => _languageDictionary["Enum.TestSummary.Crashed"],
          ScheduleExecutionResult.ErrorFound => _languageDictionary["Enum.TestSummary.ErrorFound"],
          ScheduleExecutionResult.WheaErrorFound => _languageDictionary["Enum.TestSummary.WheaErrorFound"],
          _ => throw new ArgumentOutOfRangeException()
        };
      }

      return _scheduleExecution.State switch
      {
        TestMachineState.Waiting=> _languageDictionary["Enum.TestMachineState.Waiting"],
        TestMachineState.PeriodExecution => _languageDictionary["Enum.TestMachineState.InExecution"],
        _ => _languageDictionary["Enum.TestMachineState.Undefined"],
      };
    }
  }

  public Visibility OverheatSensorNameVisibility =>
    _scheduleExecution.Result == ScheduleExecutionResult.Overheat ? Visibility.Visible : Visibility.Collapsed;

  /// <summary>
  /// Comparing with false makes a missing execution or period give false rather than true: only an
  /// existing period that is not monitoring-only shows the total time.
  /// </summary>
  public bool ShowTotalOrInfiniteTime => _scheduleExecution?.CurrentPeriodExecution?.TestType.IsMonitoringOnly() == false;

  public bool HasInfinitePeriod => _scheduleExecution?.Schedule?.HasInfinitePeriod == true;

  private void ScheduleExecutionOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    // The handling runs through UiDispatcher.Invoke, so the notifications and the summary update
    // are made on the UI dispatcher. Property names not listed below are ignored.
    UiDispatcher.Invoke(() =>
    {
      switch (e.PropertyName)
      {
        case nameof(ScheduleExecution.ContainsWheaError):
          NotifyOfPropertyChange(string.Empty);
          break;
        case nameof(ScheduleExecution.State):
          NotifyOfPropertyChange(nameof(State));
          // A state change also refreshes three further properties whose names come from
          // ResourceStrings.
          NotifyOfPropertyChange(ResourceStrings.GetString(1375874627));
          NotifyOfPropertyChange(ResourceStrings.GetString(1375874680));
          NotifyOfPropertyChange(ResourceStrings.GetString(1375874669));
          break;
        case nameof(ScheduleExecution.Elapsed):
          NotifyOfPropertyChange(ResourceStrings.GetString(1375864988));
          NotifyOfPropertyChange(ResourceStrings.GetString(1375874690));
          break;
        case nameof(ScheduleExecution.CurrentPeriodExecution):

          // A new current period gets the Result handler attached and has its present result
          // pushed to the summary at once.
          if (_scheduleExecution.CurrentPeriodExecution != null)
          {
            ScheduleExecution.CurrentPeriodExecution.PropertyChanged +=
              OnCurrentPeriodExecutionChanged;
            TestSummaryUserControlViewModel.TestResult = ScheduleExecution.CurrentPeriodExecution.Result;
          }

          break;
      }
    });
  }

  public string OverheatSensorName => _scheduleExecution?.OverheatSensorName ?? string.Empty;

  public System.Windows.Media.SolidColorBrush CurrentColorBrush
  {
    get => _currentColorBrush;
    private set => SetAndNotifyIfChanged(ref _currentColorBrush, value);
  }

  public Func<double, string> ValueFormatter { get; }

  /// <summary>
  /// When the setting named by the first ResourceStrings entry changes, only the property named by
  /// the second is re-notified.
  /// </summary>
  private void OnSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName == ResourceStrings.GetString(1375896947))
    {
      NotifyOfPropertyChange(ResourceStrings.GetString(1375862966));
    }
  }

  private void OnLanguageChanged(object? sender, PropertyChangedEventArgs e)
  {
    NotifyOfPropertyChange(string.Empty);
  }
}
