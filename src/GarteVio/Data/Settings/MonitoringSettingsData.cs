/*
 * Enums serialized to JSON by name, for the monitoring update interval unit and for graph, table
 * or combined display.
 */
namespace GarteVio.Data.Settings;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum MonitoringUpdateIntervalTimeUnit
{
    Milliseconds,
    Seconds,
}

[JsonConverter(typeof(StringEnumConverter))]
public enum MonitoringDisplayModeEnum
{
    Graph,
    Table,
    TableAndGraph,
}
