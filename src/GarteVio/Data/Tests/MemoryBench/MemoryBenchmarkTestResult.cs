/*
 * Test result for a memory benchmark, tagged with its test type at construction; Init copies only
 * the benchmark type from the config, leaving Id unset.
 */
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.MemoryBench
{
    public class MemoryBenchmarkTestResult : TestResult
    {
        public MemoryBenchmarkTestResult()
        {
            TestType = TestType.MemoryBenchmark;
        }

        public void Init(MemoryBenchmarkConfig config)
        {
            MemoryBenchmarkType = config.BenchmarkType;
        }

        public string Id { get; set; }
        public MemoryBenchmarkType MemoryBenchmarkType { get; set; }
    }
}
