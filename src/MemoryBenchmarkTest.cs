/*
 * Exposes a memory benchmark test record whose benchmark type comes from its current result,
 * falling back to Read when the result is not a memory benchmark result.
 */
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Models.Tests;

public sealed class MemoryBenchmarkTest : TestRecordBase
{
    public override TestType TestType => TestType.MemoryBenchmark;

    public MemoryBenchmarkType BenchType
    {
        get
        {
            if (CurrentResult is MemoryBenchmarkTestResult result)
            {
                return result.MemoryBenchmarkType;
            }

            return MemoryBenchmarkType.Read;
        }
    }
}
