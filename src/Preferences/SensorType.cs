/*
 * Sensor kinds; None is first, so it is the default, zero value.
 */
namespace Preferences
{
    public enum SensorType
    {
        None,
        Temperature,
        Voltage,
        Fan,
        Current,
        Power,
        Frequency,
        Usage,
        Other,
        All
    }
}
