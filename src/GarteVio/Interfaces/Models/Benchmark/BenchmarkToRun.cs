/*
 * Chooses whether all benchmarks run or only specific ones.
 */
namespace GarteVio.Interfaces.Models.Benchmark
{
    public enum BenchmarkToRun
    {
        All,
        Specific
    }
}
