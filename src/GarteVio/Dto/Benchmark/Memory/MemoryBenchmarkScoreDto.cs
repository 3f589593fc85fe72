/*
 * Memory score with its hash and the MemoryBenchmarkType that was run.
 */
using GarteVio.Data.Benchmark.MemoryBenchmark;

namespace GarteVio.Dto.Benchmark.Memory
{
    public class MemoryBenchmarkScoreDto
    {
        public MemoryBenchmarkScoreDto()
        {
        }

        public int Score { get; set; }
        public string Hash { get; set; }
        public MemoryBenchmarkType BenchType { get; set; }
    }
}
