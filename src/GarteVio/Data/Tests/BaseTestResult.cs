/*
 * Test status and log line severity enums, serialized by StringEnumConverter so JSON carries names
 * such as Running rather than numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Data.Tests;

[JsonConverter(typeof(StringEnumConverter))]
public enum TestStatus
{
    Stopped,
    Crashed,
    Running,
    BenchmarkDone,
}

[JsonConverter(typeof(StringEnumConverter))]
public enum TestLogLineType
{
    Info,
    Warning,
    Error,
}
