/*
 * Enum of sensor categories, with None and All as bounds.
 */
namespace AppUi
{
    public enum SensorCategory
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
