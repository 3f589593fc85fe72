/*
 * Holds a sensor's display metadata and formats its readings for display. Boolean sensors map to
 * one of two localized texts. Numeric readings show without decimals until the first fractional
 * value is seen; from then on, this instance shows one decimal place, or three for voltage.
 */
using System;

public class SensorItemViewModel : ViewModelBase {

	protected readonly ILocalizationService resources;
	protected bool isBooleanSensor;
	protected bool isWholeNumberRange;
	bool isExpanded;
	GarteVio.Models.SysInfo.SensorClass sensorClass;
	string usageClass;
	string unit;
	GarteVio.Models.SysInfo.HwInfo.Sdk.SensorLocationEnum location;

	public SensorItemViewModel(ILocalizationService localization) {
		this.resources = localization;
		// Items start expanded.
		this.IsExpanded = true;
	}

	public GarteVio.Models.SysInfo.SensorClass SensorClass {
		get {
			return this.sensorClass;
		}
		set {
			this.sensorClass = value;
		}
	}

	public string UsageClass {
		get {
			return this.usageClass;
		}
		set {
			this.usageClass = value;
		}
	}

	public GarteVio.Models.SysInfo.SensorClass FilterSensorClass => this.SensorClass;

	public string Unit {
		get {
			return this.unit;
		}
		protected set {
			this.unit = value;
		}
	}
	public bool IsExpanded {
		get {
			return this.isExpanded;
		}
		set {
			base.cri<bool>(ref this.isExpanded, value, null, "IsExpanded");
		}
	}

	public GarteVio.Models.SysInfo.HwInfo.Sdk.SensorLocationEnum Location {
		get {
			return this.location;
		}
		set {
			this.location = value;
		}
	}

	public Func<double, string> Formatter => new Func<double, string>(this.FormatValue);

	protected string FormatValue(double value) {
		if (this.isBooleanSensor) {
			// The cast truncates toward zero, so 0.7 counts as zero and shows "NotAvailable",
			// while 1.2 shows "Calculating".
			if ((int)value != 0) {
				return this.resources["Calculating"];
			}
			return this.resources["NotAvailable"];
		} else {
			// The flag latches and is never reset here. For the readings 12, 12.5 and 13, the
			// output is "12", then "12.5", then "13.0", each followed by the unit.
			if (!this.isWholeNumberRange && !this.IsWholeNumber(value)) {
				this.isWholeNumberRange = true;
			}
			if (this.isWholeNumberRange && this.SensorClass == GarteVio.Models.SysInfo.SensorClass.Voltage) {
				return value.ToString("0.000") + " " + this.Unit;
			} else if (this.isWholeNumberRange) {
				return value.ToString("0.0") + " " + this.Unit;
			} else {
				return value.ToString("0") + " " + this.Unit;
			}
		}
	}

	private bool IsWholeNumber(double value) {
		// The tolerance is tiny, so in effect only an exact zero remainder counts as whole: 3.0
		// gives 0 and is whole, while 3.5 gives 0.5 and is not.
		return Math.Abs(value % 1.0) <= 4.94e-322;
	}

	public void BeginEdit() {

	}

	public void EndEdit() {

	}

	public void CancelEdit() {

	}
	public void NotifyDisplayChanged() {
		base.crf(ResourceStrings.GetString(1375908692));
	}
}
