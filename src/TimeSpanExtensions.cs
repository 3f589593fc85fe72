/*
 * Builds a compact duration text from the hours, minutes and seconds parts, each followed by its
 * resource suffix.
 */
using System;

internal static class TimeSpanExtensions
{
    /// <summary>
    /// Formats the hours, minutes and seconds of the time span.
    /// </summary>
    public static string ToReadableString(this TimeSpan timeSpan)
    {
        var text = string.Empty;

        // Days are ignored, so 25 hours shows as 1 hour. Zero parts are skipped, and a zero span
        // returns an empty string.
        if (timeSpan.Hours > 0)
        {
            text = text + timeSpan.Hours + ResourceStrings.GetString(1375899276);
        }

        if (timeSpan.Minutes > 0)
        {
            text = text + timeSpan.Minutes + ResourceStrings.GetString(1375899131);
        }

        if (timeSpan.Seconds > 0)
        {
            text = text + timeSpan.Seconds + ResourceStrings.GetString(1375899292);
        }

        return text;
    }
}
