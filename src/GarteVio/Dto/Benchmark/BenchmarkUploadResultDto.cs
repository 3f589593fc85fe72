/*
 * Reply to a benchmark upload: overall and same-hardware ranks, a bar graph, a link, the test
 * type, and a CPU score object and a memory score object. The two score properties are separate
 * and both start null.
 */
using GarteVio.Dto.Benchmark.Cpu;
using GarteVio.Dto.Benchmark.Memory;
using GarteVio.Models.Tests;

namespace GarteVio.Dto.Benchmark
{
    public class BenchmarkUploadResultDto
    {
        public BenchmarkUploadResultDto()
        {
        }

        public BenchmarkRankDto Rank { get; set; }
        public BenchmarkRankDto SameHardwareRank { get; set; }
        public BenchmarkBarGraphDto BarGraphDto { get; set; }
        public TestType TestType { get; set; }
        public CpuBenchmarkScoreDto CpuBenchmarkScoreDto { get; set; }
        public MemoryBenchmarkScoreDto MemoryBenchmarkScoreDto { get; set; }
        public string Url { get; set; }
    }
}
