/*
 * Selects read, write or combined memory benchmarking; JSON stores the member names.
 */
namespace GarteVio.Data.Benchmark.MemoryBenchmark;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

[JsonConverter(typeof(StringEnumConverter))]
public enum MemoryBenchmarkType
{
    Read,
    Write,
    Combined,
}
