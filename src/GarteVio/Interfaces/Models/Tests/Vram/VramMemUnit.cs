/*
 * Unit for the Vram test's memory setting, written to JSON as "Percent" or "MiB".
 */
using JsonSubTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Interfaces.Models.Tests.Vram;

[JsonConverter(typeof(StringEnumConverter))]
public enum VramMemUnit
{
    Percent,
    MiB
}
