/*
 * Three log severity levels, from Info to Error, serialized as strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Preferences
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum LogSeverity
    {
        Info,
        Warning,
        Error
    }
}
