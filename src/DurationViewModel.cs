/*
 * Exposes a test duration stored in an ITestConfig2 object for binding, either as a whole number
 * of hours or minutes, together with an infinite flag and separate hour and minute parts. Setting
 * Period reads the stored TimeSpan back into the unit flag and number through RecalculatePeriod.
 * Setting Duration or IsTestDurationInHours writes them back into the TimeSpan through
 * RecalculateDuration. IsInfinite, DurationInHours and DurationInMinutes read and write the config
 * object directly.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

public sealed class DurationViewModel : ViewModelBase, IDurationViewModel, INotifyPropertyChanged
{
    private ITestConfig2 _sensorRecordPeriod;
    private bool  _testDurationInHours;
    private int   _duration;

    private readonly ILocalizationService _localizationService;

    public DurationViewModel(ILocalizationService localizationService, ITestConfig2 sensorRecordPeriod)
    {
        _localizationService = localizationService;
        _sensorRecordPeriod  = sensorRecordPeriod;

        // Any property change on the localization service raises a notification for every
        // property, so the three labels refresh.
        _localizationService.PropertyChanged += LocalizationServiceOnPropertyChanged;
    }

    public ITestConfig2 Period
    {
        get => _sensorRecordPeriod;
        set
        {
            if (!SetPropertyAndNotify(ref _sensorRecordPeriod, value, null, nameof(Period)))
            {
                return;
            }
            // A new config object brings its own TimeSpan, so the unit flag and number are rebuilt
            // from it before all bindings refresh through the empty property name.
            RecalculatePeriod();
            DoPropertiesChanged(string.Empty);
        }
    }

    public bool IsInfinite
    {
        get => _sensorRecordPeriod.IsInfinite;
        set
        {
            if (_sensorRecordPeriod.IsInfinite == value)
            {
                return;
            }
            // The flag is kept on the config object, not in this view model; both visibility
            // properties derive from it and are notified along with it.
            _sensorRecordPeriod.IsInfinite = value;
            DoPropertiesChanged(nameof(IsInfinite));
            DoPropertiesChanged(nameof(IsInfiniteVisibility));
            DoPropertiesChanged(nameof(IsTimedVisibility));
        }
    }

    public Visibility IsInfiniteVisibility => IsInfinite ? Visibility.Visible : Visibility.Collapsed;
    public Visibility IsTimedVisibility => IsInfinite ? Visibility.Collapsed : Visibility.Visible;

    public bool IsTestDurationInHours
    {
        get => _testDurationInHours;
        set
        {
            if (value == _testDurationInHours)
            {
                return;
            }
            _testDurationInHours = value;
            // Switching the unit keeps the number and reinterprets it, e.g. 90 in minutes becomes
            // 90 hours, because RecalculateDuration rebuilds the TimeSpan from the current
            // _duration.
            RecalculateDuration();
            DoPropertiesChanged(nameof(IsTestDurationInHours));
        }
    }

    public int Duration
    {
        get => _duration;
        set
        {
            if (_duration == value)
            {
                return;
            }
            _duration = value;
            RecalculateDuration();
            DoPropertiesChanged(nameof(Duration));
        }
    }

    private void RecalculatePeriod()
    {
        // Hours are chosen when total minutes divide by 60: 120 minutes gives hours and Duration
        // 2, 90 minutes gives minutes and Duration 90, and a zero TimeSpan counts as hours.
        bool isTestTimeAnHour = (int)   _sensorRecordPeriod.Duration.TotalMinutes % 60 == 0;

        if (_testDurationInHours != isTestTimeAnHour)
        {
            _testDurationInHours = isTestTimeAnHour;
            DoPropertiesChanged(nameof(IsTestDurationInHours));
        }

        if (_testDurationInHours)
        {
            _duration = (int) _sensorRecordPeriod.Duration.TotalHours;
        }
        else
        {
            _duration = (int) _sensorRecordPeriod.Duration.TotalMinutes;
        }

        DoPropertiesChanged(nameof(Duration));
    }

    private void RecalculateDuration()
    {
        // Writes only to the config's TimeSpan and raises no notification; callers notify
        // afterwards.
        _sensorRecordPeriod.Duration = _testDurationInHours
            ? new TimeSpan(_duration, 0, 0)
            : new TimeSpan(0, _duration, 0);
    }

    public int DurationInHours
    {
        get => (int)_sensorRecordPeriod.Duration.TotalHours;
        set
        {
            // Keeps the current minutes part, so 2h30 set to 5 becomes 5h30; only Period is
            // notified, not Duration or DurationInMinutes.
            _sensorRecordPeriod.Duration = new TimeSpan(value, _sensorRecordPeriod.Duration.Minutes, 0);
            DoPropertiesChanged(nameof(Period));
        }
    }

    public int DurationInMinutes
    {
        get => _sensorRecordPeriod.Duration.Minutes;
        set
        {
            int val = value;
        
            // Values of 60 or more become 59, so 75 gives 59 minutes while the hour part is kept;
            // smaller values pass through unchanged.
            if (value >= 60)
            {
                val = 59;
            }

            _sensorRecordPeriod.Duration = new TimeSpan((int)_sensorRecordPeriod.Duration.TotalHours, val,  0);
            DoPropertiesChanged(nameof(Period));
        }
    }

    public string InfiniteLabel => _localizationService["SensorRecordPeriodControl_Infinite"];
    public string HLabel   => _localizationService["SensorRecordPeriodControl_H"];
    public string MinLabel => _localizationService["SensorRecordPeriodControl_Min"];

    private void LocalizationServiceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        DoPropertiesChanged(string.Empty);
    }
}
