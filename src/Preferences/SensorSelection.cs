/*
 * Choose all sensors or only checked ones; JSON stores the names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Preferences
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SensorSelection
    {
        All,
        OnlyChecked
    }
}
