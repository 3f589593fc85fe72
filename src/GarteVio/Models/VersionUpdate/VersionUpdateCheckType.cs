/*
 * Update-check choices, serialized by member name. An unset value is Disabled.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Models.VersionUpdate;

[JsonConverter(typeof(StringEnumConverter))]
public enum VersionUpdateCheckType
{
    Disabled,
    Stable,
    StableAndTesting
}
