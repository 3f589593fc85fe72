using System;
using System.ComponentModel;
using System.Windows;

/// <summary>
/// Represents test durations and schedules.
/// </summary>
public sealed class TestDurationViewModel : NotifyPropertyChangedBase, ITestDurationViewModel
{
    private readonly ILocalizer resources;
    private ITestSchedulePeriod period;
    private bool isTestDurationInHours;
    private int duration;

    /// <summary>
    /// Creates a new instance of the <see cref="TestDurationViewModel"/> class.
    /// </summary>
    /// <param name="msgResources">The localized string resource store.</param>
    /// <param name="period">The test schedule configuration.</param>
    public TestDurationViewModel(ILocalizer msgResources, ITestSchedulePeriod period)
    {
        this.resources = msgResources;
        this.resources.PropertyChanged += this.OnResourcesPropertyChanged;
        // The constructor does not subscribe to this first period, so changes to it do not
        // reach the bindings.
        this.period = period;
        this.UpdateDurationFromPeriod();
    }

    /// <summary>
    /// The label for test duration.
    /// </summary>
    public string DurationTitle => this.resources[StringResolver.ResolveString(-406621962)];

    /// <summary>
    /// The tooltip text for test duration.
    /// </summary>
    public string DurationToolTip => this.resources[StringResolver.ResolveString(-406622194)];

    /// <summary>
    /// The label for test scheduling.
    /// </summary>
    public string ScheduleLabel => this.resources[StringResolver.ResolveString(-406622162)];

    /// <summary>
    /// The test schedule description line 1.
    /// </summary>
    public string ScheduleDescription1 => this.resources[StringResolver.ResolveString(-406622150)];

    /// <summary>
    /// The test schedule description line 2.
    /// </summary>
    public string ScheduleDescription2 => this.resources[StringResolver.ResolveString(-406622135)];

    /// <summary>
    /// The label for scheduling a custom time duration in hours or minutes.
    /// </summary>
    public string TestDurationInputTitle => this.resources[StringResolver.ResolveString(-406622108)];

    /// <summary>
    /// The hour unit label.
    /// </summary>
    public string HoursLabel => this.resources[StringResolver.ResolveString(-406620683)];

    /// <summary>
    /// The minute unit label.
    /// </summary>
    public string MinutesLabel => this.resources[StringResolver.ResolveString(-406620918)];

    /// <summary>
    /// Gets or sets the test schedule configuration.
    /// </summary>
    public ITestSchedulePeriod Period
    {
        get => this.period;
        set
        {
            // Continues only when the reference actually changed. The old period keeps its
            // handler.
            if (!this.SetReference(ref this.period, value, null, StringResolver.ResolveString(-406621092)))
            {
                return;
            }

            this.period.PropertyChanged += this.OnPeriodPropertyChanged;
            this.UpdateDurationFromPeriod();
            this.RaisePropertyChanged2(string.Empty);
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the test schedule is forever.
    /// </summary>
    public bool IsInfinite
    {
        get => this.period.IsInfinite;
        set
        {
            if (this.period.IsInfinite == value)
            {
                return;
            }

            this.period.IsInfinite = value;
            // The infinite flag drives both visibility properties, so three names are raised.
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406587629));
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406621087));
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406620796));
        }
    }

    /// <summary>
    /// Flags the infinite cycles UI element to be visible for infinite cycles.
    /// </summary>
    public Visibility IsInfiniteVisibility => this.IsInfinite ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>
    /// Flags the timed test UI element to be visible for timed tests.
    /// </summary>
    public Visibility IsTimedVisibility => this.IsInfinite ? Visibility.Collapsed : Visibility.Visible;

    /// <summary>
    /// Gets or sets a value indicating if the test duration is in hours or minutes.
    /// </summary>
    public bool IsTestDurationInHours
    {
        get => this.isTestDurationInHours;
        set
        {
            if (!this.SetStruct(ref this.isTestDurationInHours, value, null, StringResolver.ResolveString(-406620772)))
            {
                return;
            }

            this.UpdatePeriodDuration();
        }
    }

    /// <summary>
    /// The test duration time in hours or minutes.
    /// </summary>
    public int Duration
    {
        get => this.duration;
        set
        {
            if (!this.SetStruct(ref this.duration, value, null, StringResolver.ResolveString(-406587648)))
            {
                return;
            }

            this.UpdatePeriodDuration();
        }
    }

    private void UpdateDurationFromPeriod()
    {
        // A duration that is a whole number of hours is shown in hours. 120 minutes gives 2 hours,
        // while 90 minutes stays as 90 minutes.
        var inWholeHours = (int)this.period.Duration.TotalMinutes % 60 == 0;
        if (this.isTestDurationInHours != inWholeHours)
        {
            // The field is set directly to skip UpdatePeriodDuration, which would write back to
            // the period being read.
            this.isTestDurationInHours = inWholeHours;
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406620772));
        }

        if (this.isTestDurationInHours)
        {
            this.duration = (int)this.period.Duration.TotalHours;
        }
        else
        {
            this.duration = (int)this.period.Duration.TotalMinutes;
        }

        this.RaisePropertyChanged2(StringResolver.ResolveString(-406587648));
    }

    private void UpdatePeriodDuration()
    {
        // Converts the displayed number to a period length in the current unit. A duration of 3
        // gives 3 hours or 3 minutes, with nothing rounded.
        this.period.Duration = this.isTestDurationInHours ? new TimeSpan(this.duration, 0, 0) : new TimeSpan(0, this.duration, 0);
    }

    /// <summary>
    /// The test duration hour value.
    /// </summary>
    public int DurationInHours
    {
        get => (int)this.period.Duration.TotalHours;
        set
        {
            // Keeps the minutes part and replaces the hours; seconds are dropped.
            this.period.Duration = new TimeSpan(value, this.period.Duration.Minutes, 0);
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406620752));
        }
    }

    /// <summary>
    /// The test duration minute value.
    /// </summary>
    public int DurationInMinutes
    {
        get => this.period.Duration.Minutes;
        set
        {
            var xHoursAndMinutes = value;
            // Values of 60 or more are clamped to 59 instead of carrying into hours. Negative
            // values are not clamped.
            if (value >= 60)
            {
                xHoursAndMinutes = 59;
            }

            this.period.Duration = new TimeSpan((int)this.period.Duration.TotalHours, xHoursAndMinutes, 0);
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406620726));
        }
    }

    private void OnPeriodPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        this.RaisePropertyChanged2(string.Empty);
    }

    private void OnResourcesPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        this.RaisePropertyChanged2(string.Empty);
    }
}
