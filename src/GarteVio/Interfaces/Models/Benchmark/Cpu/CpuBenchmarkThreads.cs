/*
 * Single- or multi-threaded CPU benchmark mode, serialized to JSON by name.
 */
namespace GarteVio.Interfaces.Models.Benchmark.Cpu
{
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CpuBenchmarkThreads
    {
        Single,
        Multiple
    }
}
