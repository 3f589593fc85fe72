/*
 * Test triggers and test types. Only TestType carries a converter, so it goes to JSON by member
 * name; TestTrigger has no such attribute.
 */
using JsonSubTypes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Models.Tests;

public enum TestTrigger
{
    Start,
    StartExecution,
    NextPeriod,
    UploadDone,
    Stop,
    RetryUpload
}

[JsonConverter(typeof(StringEnumConverter))]
public enum TestType
{
    CpuLandara,
    CpuLinpack,
    Memtest,
    Gpu3D,
    GpuUnreal,
    Vram,
    PowerSupply,
    MonitoringOnly,
    CpuBenchmark,
    MemoryBenchmark
}
