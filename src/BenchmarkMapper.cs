/*
 * Turns benchmark tests into CPU and memory DTOs stamped with local time, bar-graph DTOs into
 * entries with mapped tooltips, and rank DTOs into RankInfo; each Create*BenchmarkDto hands its
 * score part to the matching Create*ScoreDto.
 */
using System;
using System.Linq;
using GarteVio.Data.Benchmark.Upload;
using GarteVio.Dto.Benchmark;
using GarteVio.Dto.Benchmark.Cpu;
using GarteVio.Dto.Benchmark.Memory;

public sealed class BenchmarkMapper : IBenchmarkDtoMapper
{
    public CpuBenchmarkDto CreateCpuBenchmarkDto(CpuBenchmarkTest test, double score, double referenceScore)
    {
        // LocalDate is the local clock at the moment this runs, not a time read from the test.
        return new CpuBenchmarkDto { Score = CreateCpuBenchmarkScoreDto(test), LocalDate = DateTime.Now };
    }

    public MemoryBenchmarkDto CreateMemoryBenchmarkDto(MemoryBenchmarkTest test, double score, double referenceScore)
    {
        return new MemoryBenchmarkDto { Score = CreateMemoryBenchmarkScoreDto(test), LocalDate = DateTime.Now };
    }

    public CpuBenchmarkScoreDto CreateCpuBenchmarkScoreDto(CpuBenchmarkTest test)
    {
        // A test without a CurrentResult gives a null Hash instead of an exception.
        return new CpuBenchmarkScoreDto { Score = test.Score, Hash = test.CurrentResult?.Hash, Threads = test.Threads, InstructionSet = test.InstructionSet };
    }

    public MemoryBenchmarkScoreDto CreateMemoryBenchmarkScoreDto(MemoryBenchmarkTest test)
    {
        return new MemoryBenchmarkScoreDto { Score = test.Score, Hash = test.CurrentResult?.Hash, BenchType = test.BenchType };
    }

    public BarGraphItemToolTip CreateBarGraphItemToolTip(BarGraphItemToolTipDto dto)
    {
        return new BarGraphItemToolTip { Name = dto.Name, Value = dto.Value };
    }

    public BarGraphEntry CreateBarGraphItem(BarGraphItemDto dto)
    {
        // A null ToolTips collection makes Select throw ArgumentNullException.
        return new BarGraphEntry
        {
            Title = dto.Title,
            SubTitle = dto.SubTitle,
            ToolTips = dto.ToolTips.Select(CreateBarGraphItemToolTip).ToList(),
            Value = dto.Value,
            Type = dto.Type
        };
    }

    public RankInfo FormatRank(BenchmarkRankDto dto)
    {
        var rank = new RankInfo();
        // A null DTO yields a default RankInfo, so the method never returns null.
        if (dto == null)
        {
            return rank;
        }

        rank.SetPosition(dto.Current);
        rank.SetPercentile(dto.Best);
        rank.SetTotal(dto.Total);
        return rank;
    }
}
