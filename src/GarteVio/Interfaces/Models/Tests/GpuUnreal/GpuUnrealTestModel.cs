/*
 * Intensity options for a GpuUnreal test. Both enums go to JSON by member name, so renaming a
 * member changes which stored text maps to it.
 */
using JsonSubTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Interfaces.Models.Tests.GpuUnreal;

[JsonConverter(typeof(StringEnumConverter))]
public enum GpuUnrealIntensityType
{
    Steady,
    Variable,
    Switch
}

[JsonConverter(typeof(StringEnumConverter))]
public enum GpuUnrealSteadyIntensityType
{
    Light,
    Heavy,
    Extreme,
    Custom
}
