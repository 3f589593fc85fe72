/*
 * Graph, table, or combined view modes, written to JSON as names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Preferences
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DisplayMode
    {
        Graph,
        Table,
        TableAndGraph
    }
}
