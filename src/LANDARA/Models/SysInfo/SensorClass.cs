/*
 * Sensor classes serialized by name; there is no None member, so the default value is Temperature.
 */
namespace LANDARA.Models.SysInfo;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum SensorClass {
    Temperature,
    Voltage,
    Fan,
    Frequency,
    Power,
    Current,
    Usage,
    Other,
}
