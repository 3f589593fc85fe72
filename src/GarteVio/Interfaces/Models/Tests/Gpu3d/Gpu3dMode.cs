/*
 * Error-detection choice for a Gpu3d test, written to JSON by member name.
 */
using JsonSubTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Interfaces.Models.Tests.Gpu3d;

[JsonConverter(typeof(StringEnumConverter))]
public enum Gpu3dMode
{
    NoErrorDetection,
    ErrorDetection
}
