/*
 * Failure reasons, stored in JSON as names rather than as numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Preferences
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum FailReason
    {
        DeviceType,
        None,
    }
}
