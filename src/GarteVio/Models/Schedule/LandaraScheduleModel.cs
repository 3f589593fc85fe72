/*
 * Schedule kinds and the outcomes a schedule run can report, both serialized to JSON by member
 * name.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Models.Schedule;

[JsonConverter(typeof(StringEnumConverter))]
public enum LandaraScheduleType
{
    Custom,
    Benchmark,
    StabilityCertificate
}

[JsonConverter(typeof(StringEnumConverter))]
public enum ScheduleExecutionResult
{
    /// <summary>
    /// Finished is 0, so an unset result reads as Finished.
    /// </summary>
    Finished,
    Cancelled,
    Overheat,
    Crashed,
    ErrorFound,
    WheaErrorFound
}
