/*
 * Hardware categories, serialized by member name. An unset value is Cpu.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Models.SysInfo;

[JsonConverter(typeof(StringEnumConverter))]
public enum DeviceType
{
    Cpu,
    Gpu,
    Motherboard,
    Storage,
    Memory,
    Other,
    System
}
