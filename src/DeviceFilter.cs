/*
 * Decides whether a sensor matches optional device-type and sensor-class filters and a name
 * pattern. Unset filters are skipped. The name test compares upper-cased text against a regex
 * built from the escaped filter name, with two substring replacements and a fixed prefix and
 * suffix.
 */
using System.Text.RegularExpressions;
using GarteVio.Models.SysInfo;

public sealed class DeviceFilter
{
    public DeviceFilter()
    {
        DeviceType = null;
        SensorClass = null;
    }

    public SensorClass? SensorClass { get; set; }

    public string Name { get; set; }

    public DeviceType? DeviceType { get; set; }

    public bool Matches(ISensor sensor)
    {
        if (DeviceType.HasValue && DeviceType.Value != sensor.DeviceType)
        {
            return false;
        }

        if (SensorClass.HasValue && SensorClass.Value != sensor.SensorClass)
        {
            return false;
        }

        // Name must be set: a null Name throws here, since only the two nullable filters are
        // optional.
        return Regex.IsMatch(sensor.Name.ToUpperInvariant(), BuildPattern(Name.ToUpperInvariant()));
    }

    private static string BuildPattern(string name)
    {
        return ResourceStrings.GetString(1375896687)
               + Regex.Escape(name)
                   .Replace(ResourceStrings.GetString(1375896727), ResourceStrings.GetString(1375913707))
                   .Replace(ResourceStrings.GetString(1375896704), ResourceStrings.GetString(1375896713))
               + ResourceStrings.GetString(1375896754);
    }
}
