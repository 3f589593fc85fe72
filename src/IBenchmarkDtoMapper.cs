/*
 * Converts CPU and memory benchmark results into DTOs, either with start and end values or as
 * score-only DTOs. It also turns bar graph, tooltip and rank DTOs back into models.
 */
using GarteVio.Data.Benchmark.Upload;
using GarteVio.Dto.Benchmark;
using GarteVio.Dto.Benchmark.Cpu;
using GarteVio.Dto.Benchmark.Memory;

public interface IBenchmarkDtoMapper
{
    CpuBenchmarkDto ToCpuBenchmarkDto(CpuBenchmarkResult result, double start, double end);

    MemoryBenchmarkDto ToMemoryBenchmarkDto(BenchmarkResult result, double start, double end);

    CpuBenchmarkScoreDto ToCpuBenchmarkScoreDto(CpuBenchmarkResult result);

    MemoryBenchmarkScoreDto ToMemoryBenchmarkScoreDto(BenchmarkResult result);

    BarGraphItemToolTip ToBarGraphItemToolTip(BarGraphItemToolTipDto dto);

    BarGraphItem ToBarGraphItem(BarGraphItemDto dto);

    BenchmarkRank ToBenchmarkRank(BenchmarkRankDto dto);
}
