/*
 * Holds which memory benchmark to run and its type; MemoryBenchmarkTestResult.Init copies the
 * type.
 */
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Interfaces.Models.Benchmark;

namespace GarteVio.Data.Tests.MemoryBench
{
    public class MemoryBenchmarkConfig : Placeholder
    {
        public BenchmarkToRun Run { get; set; }
        public MemoryBenchmarkType BenchmarkType { get; set; }
    }
}
