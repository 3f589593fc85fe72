/*
 * Kinds of sensor reading, serialized by member name. The order differs from ReadingTypeEnum,
 * which starts with None.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Models.SysInfo;

[JsonConverter(typeof(StringEnumConverter))]
public enum SensorClass
{
    Temperature,
    Voltage,
    Power,
    Current,
    Fan,
    Frequency,
    Usage,
    Other,
    All
}
