/*
 * Returns the same fixed UTC DateTime, built from a constant tick count, on every call.
 */
using System;

public static class DateProvider
{
    public static DateTime GetReferenceDate()
    {
        return new DateTime(637737238777820648L, DateTimeKind.Utc);
    }
}
