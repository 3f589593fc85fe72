/*
 * Update channel choices from Disabled to StableAndTesting, kept as JSON strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Preferences
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum UpdateChannel
    {
        Disabled,
        Stable,

        StableAndTesting
    }
}
