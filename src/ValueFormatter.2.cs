/*
 * Turns raw numbers, dates and durations into short display strings with unit suffixes. Numeric
 * formats follow the current culture, except FormatHundredths, which uses invariant digits with a
 * space as the group separator.
 */
using System;
using System.Globalization;

public static class ValueFormatter
{
    /// <summary>
    /// The # places drop trailing zeros. For example, 12.5 gives 12.5% and 12.34567 rounds to
    /// 12.346% where the culture uses a dot.
    /// </summary>
    public static string FormatPercentage(double value)
    {
        return value.ToString("0.###") + "%";
    }

    public static string FormatMegabytes(double value)
    {
        return value.ToString("0.###") + " MB";
    }

    public static string FormatGigabytes(double value)
    {
        return value.ToString("0.###") + " GB";
    }

    public static string FormatTerabytes(double value)
    {
        return value.ToString("0.###") + " TB";
    }

    public static string FormatMilliseconds(double value)
    {
        return value.ToString("0.##") + " ms";
    }

    public static string FormatMicroseconds(double value)
    {
        return value.ToString("0.#") + " us";
    }

    public static string FormatNanoseconds(double value)
    {
        return value.ToString("N0") + " B";
    }

    public static string FormatRate(double value)
    {
        return value.ToString("0.00") + "/s";
    }

    public static string FormatFrequency(double value)
    {
        return value.ToString("0.0") + " MHz";
    }

    public static string FormatCount(double value)
    {
        return value.ToString("N0") + "x";
    }

    public static string FormatInteger(double value)
    {
        return value.ToString("0");
    }

    /// <summary>
    /// Above 4096 it switches to KB with three decimals. For example, 8192 gives 8.000 KB, while
    /// 4096 stays 4096 B.
    /// </summary>
    public static string FormatBytes(double value)
    {
        return value > 4096
            ? (value / 1024).ToString("F3") + " KB"
            : value.ToString("0") + " B";
    }

    public static string FormatDate(DateTime value)
    {
        return value.ToString("yyyy-MM-dd HH:mm:ss");
    }

    public static string FormatDuration(TimeSpan value)
    {
        // Whole days are folded into hours so long spans are not cut off. For example, 1 day 2 h 3
        // min 4 s gives 26:03:04.
        int hours = (value.Days * 24) + value.Hours;
        return String.Format("{0:00}:{1:00}:{2:00}",
            hours, value.Minutes, value.Seconds);
    }

    public static string FormatElapsedSeconds(double value)
    {
        // Fractions are truncated, so 59.9 gives 59s.
        TimeSpan ts = new TimeSpan(0, 0, 0, (int)value);
        if (value < 60)
            return ((int)value) + "s";
        // From 60 up to 359 seconds it shows minutes and seconds, for example 125 gives 2m5s. From
        // 360 on hours are added: 400 gives 0h6m40s and 3725 gives 1h2m5s.
        if (value < (60 * 6))
            return ts.Minutes + "m" + ts.Seconds + "s";
        return ((int)ts.TotalHours) + "h" + ts.Minutes + "m" + ts.Seconds + "s";
    }

    public static string FormatHundredths(int value)
    {
        // Decimal division keeps hundredths exact, so 123456 gives 1 234.56.
        var actualVramFrequency = value / new decimal(100);
        // Cloned because the invariant culture's number format is read-only and cannot be changed
        // in place.
        NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        nfi.NumberGroupSeparator = " ";
        return actualVramFrequency.ToString("#,##0.00", nfi);
    }

    public static string FormatDecimal(double value)
    {
        return value.ToString("0.##");
    }
}
