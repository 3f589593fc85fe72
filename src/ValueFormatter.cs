/*
 * Static helpers that turn numbers, dates and durations into display strings. Each one pairs a
 * format string with a unit suffix, both taken from ResourceStrings. Calls to ToString with only a
 * format use the current culture, while FormatCents builds its own number format based on the
 * invariant culture.
 */
using System;

public static class ValueFormatter
{
    public static string FormatValueWithUnit(double b) { return b.ToString(ResourceStrings.GetString(1375898010)) + ResourceStrings.GetString(1375897992); }

    public static string FormatValueWithSign(double b) { return b.ToString(ResourceStrings.GetString(1375898010)) + ResourceStrings.GetString(1375898033); }

    public static string FormatValueWithPercent(double b) { return b.ToString(ResourceStrings.GetString(1375898010)) + ResourceStrings.GetString(1375898041); }

    public static string FormatValueWithRate(double b) { return b.ToString(ResourceStrings.GetString(1375898010)) + ResourceStrings.GetString(1375898610); }

    public static string FormatValueWithCount(double b) { return b.ToString(ResourceStrings.GetString(1375898017)) + ResourceStrings.GetString(1375898030); }

    public static string FormatValueWithTotal(double b) { return b.ToString(ResourceStrings.GetString(1375898072)) + ResourceStrings.GetString(1375898052); }

    public static string FormatValueWithShare(double b) { return b.ToString(ResourceStrings.GetString(1375898060)) + ResourceStrings.GetString(1375898104); }

    public static string FormatValueWithLimit(double b) { return b.ToString(ResourceStrings.GetString(1375898082)) + ResourceStrings.GetString(1375899152); }

    public static string FormatValueWithRange(double b) { return b.ToString(ResourceStrings.GetString(1375899163)) + ResourceStrings.GetString(1375899146); }

    public static string FormatValueWithAverage(double b) { return b.ToString(ResourceStrings.GetString(1375898060)) + ResourceStrings.GetString(1375899186); }

    public static string FormatValueOnly(double b) { return b.ToString(ResourceStrings.GetString(1375899195)); }

    /// <summary>
    /// Values above 4096 are divided by 1024 and get a different format and suffix. For example,
    /// 8192 becomes 8 with the larger suffix, while 4096 itself stays unscaled.
    /// </summary>
    public static string FormatByteSize(double b) { return b > 4096 ? (b / 1024).ToString(ResourceStrings.GetString(1375899177)) + ResourceStrings.GetString(1375899226) : b.ToString(ResourceStrings.GetString(1375899195)) + ResourceStrings.GetString(1375898104); }

    public static string FormatDateTimeValue(DateTime dt) { return dt.ToString(ResourceStrings.GetString(1375899204)); }

    public static string FormatDuration(TimeSpan ts)
    {
        // Days are folded into the hour count, so 1 day, 2 hours and 5 minutes gives 26 hours and
        // 5 minutes.
        int hours = (ts.Days * 24) + ts.Hours;
        return string.Format(ResourceStrings.GetString(1375899262), hours, ts.Minutes, ts.Seconds);
    }

    public static string FormatDuration(double d)
    {
        // The fractional part is dropped before any branch, so 125.9 is treated as 125 seconds.
        TimeSpan ts = new TimeSpan(0, 0, 0, (int)d);
        // Under 60 only the truncated seconds are shown, so 45.7 gives 45.
        if (d < 60) return (int)d + ResourceStrings.GetString(1375899292);
        // Under 360 the output is minutes and seconds, so 125 gives 2 and 5.
        if (d < 360) return ts.Minutes + ResourceStrings.GetString(1375899268) + ts.Seconds + ResourceStrings.GetString(1375899292);
        // Otherwise the truncated total hours lead. For example, 3725 gives 1, 2 and 5, and 400
        // gives 0, 6 and 40.
        return (int)ts.TotalHours + ResourceStrings.GetString(1375899276) + ts.Minutes + ResourceStrings.GetString(1375899268) + ts.Seconds + ResourceStrings.GetString(1375899292);
    }

    public static string FormatCents(int i)
    {
        // Decimal division keeps exact hundredths, so 123456 becomes 1234.56.
        decimal d = (decimal)i / 100;
        // The invariant culture's NumberFormat is read-only, so it must be cloned before the group
        // separator can be replaced. The invariant base keeps the decimal separator a point.
        System.Globalization.NumberFormatInfo nfi =
            (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InvariantCulture.NumberFormat.Clone();
        nfi.NumberGroupSeparator = ResourceStrings.GetString(1375899316);
        return d.ToString(ResourceStrings.GetString(1375899324), nfi);
    }

    public static string FormatSimpleValue(double d) { return d.ToString(ResourceStrings.GetString(1375899305)); }
}
