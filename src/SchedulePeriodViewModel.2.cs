/*
 * Binds an ITestSchedulePeriod to a duration editor. The duration can be edited as one number in a
 * chosen unit, through Duration and IsTestDurationInHours, which write back via SetTestDuration.
 * It can also be edited as separate hour and minute parts through DurationInHours and
 * DurationInMinutes, which write Period.Duration directly. Assigning Period recomputes the unit
 * and number from its duration. The constructor does not, so they start as minutes and 0 until
 * Period is set.
 */
using System;
using System.ComponentModel;
using System.Windows;

public sealed class SchedulePeriodViewModel : NotifyPropertyChangedBase, IDurationSettings, INotifyPropertyChanged
{
    private ITestSchedulePeriod _scheduleTimeSetup;
    private bool _isDurationInHours;
    private int _duration;
    private readonly ILocalizer _localizationService;

    public SchedulePeriodViewModel(ILocalizer localizationService, ITestSchedulePeriod scheduleTimeSetup)
    {
        _localizationService = localizationService;
        _localizationService.PropertyChanged += LocalizationService_PropertyChanged;

        _scheduleTimeSetup = scheduleTimeSetup;
    }

    public ITestSchedulePeriod Period
    {
        get { return _scheduleTimeSetup; }
        set
        {
            // SetReference returns false when the same period is assigned again, which skips the
            // recompute and the notifications.
            if (!SetReference(ref _scheduleTimeSetup, value, null, nameof(Period)))
            {
                return;
            }

            SetDurationValues();

            // Raised with an empty name, so every binding, including the visibilities and the
            // split parts, rereads the new period.
            RaisePropertyChanged2(string.Empty);
        }
    }

    public bool IsInfinite
    {
        get { return _scheduleTimeSetup.IsInfinite; }
        set
        {
            if (_scheduleTimeSetup.IsInfinite == value)
            {
                return;
            }

            _scheduleTimeSetup.IsInfinite = value;
            RaisePropertyChanged2(nameof(IsInfinite));
            // Both visibilities are derived from IsInfinite, so they are raised along with it.
            RaisePropertyChanged2(nameof(IsInfiniteVisibility));
            RaisePropertyChanged2(nameof(IsTimedVisibility));
        }
    }

    public Visibility IsInfiniteVisibility
    {
        get
        {
            if (!IsInfinite)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public Visibility IsTimedVisibility
    {
        get
        {
            if (IsInfinite)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
    }

    public bool IsTestDurationInHours
    {
        get { return _isDurationInHours; }
        set
        {
            if (value == _isDurationInHours)
            {
                return;
            }

            _isDurationInHours = value;
            // The number in _duration is kept and read in the new unit: 2 in hours mode becomes 2
            // minutes after switching to minutes.
            SetTestDuration();
            RaisePropertyChanged2(nameof(IsTestDurationInHours));
        }
    }

    public int Duration
    {
        get { return _duration; }
        set
        {
            if (_duration == value)
            {
                return;
            }

            _duration = value;
            SetTestDuration();
            RaisePropertyChanged2(nameof(Duration));
        }
    }

    private void SetDurationValues()
    {
        // Hours mode is chosen when the whole minutes divide by 60: 120 minutes gives hours and 2,
        // 90 gives minutes and 90, and zero gives hours and 0. The cast drops seconds.
        var isCompleteHours = (int)Period.Duration.TotalMinutes % 60 == 0;
        if (_isDurationInHours != isCompleteHours)
        {
            _isDurationInHours = isCompleteHours;
            RaisePropertyChanged2(nameof(IsTestDurationInHours));
        }

        if (_isDurationInHours)
        {
            _duration = (int)Period.Duration.TotalHours;
        }
        else
        {
            _duration = (int)Period.Duration.TotalMinutes;
        }

        RaisePropertyChanged2(nameof(Duration));
    }

    private void SetTestDuration()
    {
        Period.Duration = _isDurationInHours ? new TimeSpan(_duration, 0, 0) : new TimeSpan(0, _duration, 0);
    }

    public int DurationInHours
    {
        get { return (int)Period.Duration.TotalHours; }
        set
        {
            // Keeps the minute part, so 1:30 set to 3 becomes 3:30.
            Period.Duration = new TimeSpan(value, Period.Duration.Minutes, 0);
            RaisePropertyChanged2(nameof(DurationInHours));
        }
    }

    public int DurationInMinutes
    {
        get { return Period.Duration.Minutes; }
        set
        {
            var minutes = value;
            // Minutes of 60 or more are clamped to 59, not carried into hours. The hour part comes
            // from the truncated total, so 2:45 set to 75 gives 2:59.
            if (value >= 60)
            {
                minutes = 59;
            }

            Period.Duration = new TimeSpan((int)Period.Duration.TotalHours, minutes, 0);
            RaisePropertyChanged2(nameof(DurationInMinutes));
        }
    }

    public string InfiniteLabel
    {
        get { return _localizationService["LandaraClientViewModel_TestDurationInfinite"]; }
    }

    public string HLabel
    {
        get { return _localizationService["LandaraClientViewModel_TestDurationH"]; }
    }

    public string MinLabel
    {
        get { return _localizationService["LandaraClientViewModel_TestDurationMin"]; }
    }

    private void LocalizationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
