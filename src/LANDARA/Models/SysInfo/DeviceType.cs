/*
 * Device categories serialized to JSON by name; Cpu is the default, zero, value.
 */
namespace LANDARA.Models.SysInfo;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum DeviceType {
    Cpu,
    Gpu,
    Motherboard,
    Storage,
    Memory,
    Other,
    System,
}
