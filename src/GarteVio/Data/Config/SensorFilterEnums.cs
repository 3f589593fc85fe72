/*
 * Two enums serialized to JSON by name: sensor filtering (all or only checked) and sensor grouping
 * (device type or none).
 */
namespace GarteVio.Data.Config;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum EnabledSensorFilterEnum
{
    All,
    OnlyChecked,
}

[JsonConverter(typeof(StringEnumConverter))]
public enum SensorGroupEnum
{
    DeviceType,
    None,
}
