/*
 * Selects the memory benchmark mode; Newtonsoft JSON writes it by member name, not number.
 */
namespace GarteVio.Data.Benchmark.MemoryBenchmark
{
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum MemoryBenchmarkType
    {
        Read, 
        Write, 
        Combined
    }
}
