/*
 * Enum choosing whether a run repeats in a cycle.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AppUi
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum RepeatMode
    {
        Disabled,
        Cycle
    }
}
