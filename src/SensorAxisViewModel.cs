/*
 * Axis view model for a sensor graph that turns raw values into labels through Formatter. Toggle
 * axes show one of two localized strings. Other values get one of three number formats followed by
 * a separator and Unit, chosen by sensor class and by whether a fractional value has ever been
 * seen. The edit methods do nothing.
 */
using System;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

public class SensorAxisViewModel : NotifyPropertyChangedBase {
    protected readonly ILocalizer resources;
    protected bool isToggle;
    protected bool hasFraction;
    private bool _isExpanded;
    private GarteVio.Models.SysInfo.SensorClass _sensorClass;
    private string _usageClass;
    private string _unit;
    private SensorLocationEnum _location;

    public SensorAxisViewModel(ILocalizer localizer) {
        resources = localizer;
        IsExpanded = true;
    }

    public GarteVio.Models.SysInfo.SensorClass SensorClass {
        get => _sensorClass;
        set => _sensorClass = value;
    }

    public string UsageClass {
        get => _usageClass;
        set => _usageClass = value;
    }

    public GarteVio.Models.SysInfo.SensorClass FilterSensorClass => SensorClass;

    public string Unit {
        get => _unit;
        protected set => _unit = value;
    }

    public bool IsExpanded {
        get => _isExpanded;
        set => SetStruct(ref _isExpanded, value, null, StringResolver.ResolveString(-406594525));
    }

    public SensorLocationEnum Location {
        get => _location;
        set => _location = value;
    }

    /// <summary>
    /// The delegate is bound to this instance, so every call shares the hasFraction state.
    /// </summary>
    public Func<double, string> Formatter => FormatValue;

    protected string FormatValue(double value) {
        if (isToggle) {
            // The cast truncates toward zero, so 0.7 counts as off and -1.2 as on.
            if ((int)value != 0)
                return resources[StringResolver.ResolveString(-406594512)];
            return resources[StringResolver.ResolveString(-406594495)];
        }

        // Once a fractional value has been seen, values keep being shown with decimals
        if (!hasFraction && !IsWholeNumber(value))
            hasFraction = true;

        // Voltage with fractions has its own format, so it is checked before the general
        // fractional case.
        if (hasFraction && SensorClass == GarteVio.Models.SysInfo.SensorClass.Voltage)
            return value.ToString(StringResolver.ResolveString(-406594479)) + StringResolver.ResolveString(-406593299) + Unit;

        if (hasFraction)
            return value.ToString(StringResolver.ResolveString(-406594452)) + StringResolver.ResolveString(-406593299) + Unit;

        return value.ToString(StringResolver.ResolveString(-406594438)) + StringResolver.ResolveString(-406593299) + Unit;
    }

    private bool IsWholeNumber(double value) {
        // Tests whether the remainder after division by 1 is essentially zero. For example, 2.5 %
        // 1 is 0.5, so it is fractional, while 3.0 % 1 is 0, so it is whole. NaN fails the
        // comparison and counts as fractional.
        return Math.Abs(value % 1d) <= 4.94e-322;
    }

    public void BeginEdit() {
    }

    public void EndEdit() {
    }

    public void CancelEdit() {
    }

    /// <summary>
    /// No minimum or maximum is stored here; the method only raises a change notification for a
    /// resolved property name.
    /// </summary>
    public void ResetMinMax() {
        RaisePropertyChanged2(StringResolver.ResolveString(-406594163));
    }
}
