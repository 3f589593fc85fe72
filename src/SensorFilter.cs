/*
 * Decides whether a sensor matches optional device-type and class filters plus a name pattern in
 * which % stands for any run of characters.
 */
using System;
using System.Text.RegularExpressions;
using GarteVio.Models.SysInfo;
using SensorClass = GarteVio.Models.SysInfo.SensorClass;

public sealed class SensorFilter
{
    public SensorClass? SensorClass { get; set; }
    public string Name { get; set; }
    public DeviceType? DeviceType { get; set; }

    public bool Matches(ISensorItem sensor)
    {
        // A null DeviceType or SensorClass means any; names compare case-insensitively by
        // upper-casing both sides, and the anchored pattern makes CPU% match cpu core 1 but not
        // package cpu.
        if ((DeviceType == null || DeviceType == sensor.DeviceType) && (SensorClass == null || SensorClass == sensor.SensorClass) &&
            Regex.IsMatch(sensor.Name.ToUpperInvariant(), ConvertIntoRegexString(Name.ToUpperInvariant())))
        {
            return true;
        }

        return false;
    }

    private static string ConvertIntoRegexString(string like)
    {
        // Regex.Escape leaves % untouched, so it can be swapped for the lazy wildcard after
        // escaping; the surrounding ^ and $ force a whole-name match.
        return "^" + Regex.Escape(like).Replace("%", ".*?").Replace(StringResolver.ResolveString(-406590748), StringResolver.ResolveString(-406590739)) + "$";
    }
}
