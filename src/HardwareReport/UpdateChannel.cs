/*
 * Update channel setting: disabled, stable only, or stable plus testing. Json.NET stores the name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace HardwareReport {
    [JsonConverter(typeof(StringEnumConverter))]
    public enum UpdateChannel {
        Disabled,
        Stable,
        StableAndTesting
    }
}
