/*
 * Test types serialized to JSON by name; the default, zero, value is MonitoringOnly.
 */
namespace LANDARA.Models.Tests;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum TestType {
    MonitoringOnly,
    CpuLandara,
    CpuLinpack,
    Memtest,
    Gpu3D,
    GpuMemtest,
    PowerSupply,
}
