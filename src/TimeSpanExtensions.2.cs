/*
 * Formats a TimeSpan as compact hours, minutes and seconds text, such as 1h30m.
 */
using System;

internal static class TimeSpanExtensions
{
    /// <summary>
    /// Zero parts are skipped, so 1h0m5s gives 1h5s; days and milliseconds are dropped (25 hours
    /// gives 1h), and zero, sub-second or negative spans give an empty string.
    /// </summary>
    public static String ToReadableString(this TimeSpan timeSpan)
    {
        String resultAsString = string.Empty;
        if (timeSpan.Hours > 0)
        {
            resultAsString += timeSpan.Hours + "h";
        }
        if (timeSpan.Minutes > 0)
        {
            resultAsString += timeSpan.Minutes + "m";
        }
        if (timeSpan.Seconds > 0)
        {
            resultAsString += timeSpan.Seconds + "s";
        }

        return resultAsString;
    }
}
