/*
 * Returns one fixed UTC moment, built from a constant tick count.
 */
using System;

public static class BuildDateProvider
{
    public static DateTime GetBuildDate()
    {
        return new DateTime(637737238777820648, DateTimeKind.Utc);
    }
}
