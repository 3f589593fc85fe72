/*
 * Holds one sensor's current, minimum and maximum values, plus an optional formatter that turns
 * each value into display text.
 */
using System;

public sealed class SensorReadings
{
    private double current;
    private double minimum;
    private double maximum;
    /// <summary>
    /// Shared by all three Format methods, so setting it changes how every reading is shown.
    /// </summary>
    private Func<double, string> valueFormatter;

    public SensorReadings()
    {
    }

    public double GetCurrent() => current;
    public void SetCurrent(double value) => current = value;
    /// <summary>
    /// Without a formatter, each Format method returns an empty string rather than a default number
    /// format. The formatter is read twice per call, once for the null check and once to invoke it.
    /// </summary>
    public string FormatCurrent() => GetValueFormatter() != null ? GetValueFormatter()(GetCurrent()) : string.Empty;
    public double GetMinimum() => minimum;
    public void SetMinimum(double value) => minimum = value;
    public string FormatMinimum() => GetValueFormatter() != null ? GetValueFormatter()(GetMinimum()) : string.Empty;
    public double GetMaximum() => maximum;
    public void SetMaximum(double value) => maximum = value;
    public string FormatMaximum() => GetValueFormatter() != null ? GetValueFormatter()(GetMaximum()) : string.Empty;
    public Func<double, string> GetValueFormatter() => valueFormatter;
    public void SetValueFormatter(Func<double, string> formatter) => valueFormatter = formatter;
}
