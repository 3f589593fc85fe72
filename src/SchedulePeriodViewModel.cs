/*
 * Edits a test period's duration in two ways: a single number with an hours/minutes unit toggle,
 * and separate hour and minute fields. Every edit is written back to the period's Duration as a
 * TimeSpan. Display strings come from the localization service, and its change events raise a
 * refresh with an empty property name.
 */
using System;
using System.ComponentModel;
using System.Windows;

public sealed class SchedulePeriodViewModel : ViewModelBase, IDurationInputViewModel, INotifyPropertyChanged {
	readonly ILocalizationService localization;
	ITestConfig2 period;
	bool isInHours;
	int duration;

	public SchedulePeriodViewModel(ILocalizationService localiser, ITestConfig2 period) {
		this.localization = localiser;
		this.localization.PropertyChanged += (sender, e) => {
			base.crf(string.Empty);
			return;
		};
		// The field is set directly, so the constructor neither subscribes to the period's changes
		// nor syncs Duration; only the Period setter does both.
		this.period = period;
	}

	public string DurationTitle => this.localization[ResourceStrings.GetString(1375870633)];
	public string DurationToolTip => this.localization[ResourceStrings.GetString(1375870657)];

	public string ScheduleLabel => this.localization["Schedule"];

	public string ScheduleDescription1 => this.localization["ScheduleTestDuration"];

	public string ScheduleDescription2 => this.localization["ScheduleTestDurationLine2"];

	public string TestDurationInputTitle => this.localization["TestDuration"];

	public string HoursLabel => this.localization["Hours"];

	public string MinutesLabel => this.localization["Minutes"];

	public ITestConfig2 Period {
		get {
			return this.period;
		}
		set {
			if (!base.crh<ITestConfig2>(ref this.period, value, null, "Period")) {
				return;
			}
			// The setter subscribes only when the base call returns true, then derives the unit
			// and number from the new period's duration.
			this.period.PropertyChanged += this.OnPeriodPropertyChanged;
			this.SyncDurationFromPeriod();
			base.crf(string.Empty);
		}
	}

	public bool IsInfinite {
		get {
			return this.period.IsInfinite;
		}
		set {
			if (this.period.IsInfinite == value) {
				return;
			}
			this.period.IsInfinite = value;
			base.crf("IsInfinite");
			base.crf("IsInfiniteVisibility");
			base.crf("IsTimedVisibility");
			base.crf("DurationSummary");
			base.crf("SummaryCard");
			base.crf("IsTimed");
		}
	}

	public Visibility IsInfiniteVisibility => this.IsInfinite ? Visibility.Visible : Visibility.Collapsed;
	public Visibility IsTimedVisibility => this.IsInfinite ? Visibility.Collapsed : Visibility.Visible;

	public bool IsTestDurationInHours {
		get {
			return this.isInHours;
		}
		set {
			if (!base.cri<bool>(ref this.isInHours, value, null, "IsTestDurationInHours")) {
				return;
			}
			this.UpdatePeriodDuration();
		}
	}

	public int Duration {
		get {
			return this.duration;
		}
		set {
			if (!base.cri<int>(ref this.duration, value, null, "Duration")) {
				return;
			}
			this.UpdatePeriodDuration();
		}
	}

	void SyncDurationFromPeriod() {
		// Hours mode is chosen when total minutes divide evenly by 60. For example, 120 minutes
		// gives hours with Duration 2, 90 minutes gives minutes with Duration 90, and 0 gives
		// hours with Duration 0.
		bool flag = (int)this.period.Duration.TotalMinutes % 60 == 0;
		if (this.isInHours != flag) {
			this.isInHours = flag;
			base.crf("IsTestDurationInHours");
		}
		if (this.isInHours) {
			this.duration = (int)this.period.Duration.TotalHours;
		} else {
			this.duration = (int)this.period.Duration.TotalMinutes;
		}
		base.crf("Duration");
	}

	void UpdatePeriodDuration() {
		// The same number is reinterpreted when the unit toggles: Duration 90 in minutes is 1:30,
		// and switching to hours writes 90:00.
		this.period.Duration = this.isInHours ? new TimeSpan(this.duration, 0, 0) : new TimeSpan(0, this.duration, 0);
	}

	public int DurationInHours {
		get {
			return (int)this.period.Duration.TotalHours;
		}
		set {
			// The current minute part is kept, so setting 3 on a 1:30 period gives 3:30. The
			// getter truncates TotalHours.
			this.period.Duration = new TimeSpan(value, this.period.Duration.Minutes, 0);
			base.crf("DurationInMinutes");
		}
	}

	public int DurationInMinutes {
		get {
			return this.period.Duration.Minutes;
		}
		set {
			int num = value;
			// Values of 60 or more are clamped to 59, while negative values pass through unchanged
			// into the TimeSpan.
			if (value >= 60) {
				num = 59;
			}
			this.period.Duration = new TimeSpan((int)this.period.Duration.TotalHours, num, 0);
			base.crf("DurationInHours");
		}
	}

	void OnPeriodPropertyChanged(object sender, PropertyChangedEventArgs e) {
		base.crf(string.Empty);
	}
}
