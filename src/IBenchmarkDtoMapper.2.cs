/*
 * Benchmark conversion contract: a test with its score and reference score becomes a benchmark
 * DTO, a test alone becomes a score DTO, and bar graph, tooltip and rank DTOs become display
 * objects.
 */
using GarteVio.Data.Benchmark.Upload;
using GarteVio.Dto.Benchmark;
using GarteVio.Dto.Benchmark.Cpu;
using GarteVio.Dto.Benchmark.Memory;

public interface IBenchmarkDtoMapper
{
    CpuBenchmarkDto CreateCpuBenchmarkDto(CpuBenchmarkTest test, double score, double referenceScore);

    MemoryBenchmarkDto CreateMemoryBenchmarkDto(MemoryBenchmarkTest test, double score, double referenceScore);

    CpuBenchmarkScoreDto CreateCpuBenchmarkScoreDto(CpuBenchmarkTest test);

    MemoryBenchmarkScoreDto CreateMemoryBenchmarkScoreDto(MemoryBenchmarkTest test);

    BarGraphItemToolTip CreateBarGraphItemToolTip(BarGraphItemToolTipDto dto);

    BarGraphEntry CreateBarGraphItem(BarGraphItemDto dto);

    RankInfo FormatRank(BenchmarkRankDto dto);
}
