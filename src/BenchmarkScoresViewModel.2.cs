/*
 * Keeps one score record per CPU benchmark variant (thread mode and instruction set) and one per
 * memory benchmark type, fills them with results from schedule executions, and then applies the
 * server's upload outcome to them. The constructor seeds the fixed set of records. AddExecution
 * picks the CPU and memory results out of an execution and stores each one in its matching record,
 * marking that record Uploading. ApplyUploadResult later turns those Uploading records into Error
 * on failure, or fills in ranks, links and bar graphs on success, so results must be added before
 * the upload result is applied.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Dto.Benchmark;
using GarteVio.Dto.Schedule;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;

public sealed class BenchmarkScoresViewModel : NotifyPropertyChangedBase, IBenchmarkUploadViewModel, INotifyPropertyChanged
{
    /// <summary>
    /// Formats ranks and builds bar graph entries from the upload response; it is used only on the
    /// success path of ApplyUploadResult.
    /// </summary>
    private readonly IBenchmarkDtoMapper _mapper;
    private ScheduleUploadStatus _status;

    public BenchmarkScoresViewModel(IRepositoryFactory repositoryFactory, IBenchmarkDtoMapper mapper)
    {
        _mapper = mapper;

        // The two SSE records, single and multi thread, are always present, while the two AVX
        // records below are added only when the system info provider reports IsMemorySupported, so
        // a CPU result with no matching record is dropped later.
        CpuBenchmarkScores = new List<CpuBenchmarkTest>
        {
            new() { CurrentResult = new CpuBenchmarkTestResult { Threads = CpuBenchmarkThreads.Single, InstructionSet = CpuLandaraInstructionSet.Sse } },
            new() { CurrentResult = new CpuBenchmarkTestResult { Threads = CpuBenchmarkThreads.Multiple, InstructionSet = CpuLandaraInstructionSet.Sse } }
        };

        if (repositoryFactory.GetSystemInfoProvider().IsMemorySupported())
        {
            CpuBenchmarkScores.Add(new CpuBenchmarkTest { CurrentResult = new CpuBenchmarkTestResult { Threads = CpuBenchmarkThreads.Single, InstructionSet = CpuLandaraInstructionSet.Avx } });
            CpuBenchmarkScores.Add(new CpuBenchmarkTest { CurrentResult = new CpuBenchmarkTestResult { Threads = CpuBenchmarkThreads.Multiple, InstructionSet = CpuLandaraInstructionSet.Avx } });
        }

        // The three memory records (read, write, combined) are always present, in this order.
        MemoryBenchmarkScores = new List<MemoryBenchmarkTest>();
        MemoryBenchmarkScores.Add(new MemoryBenchmarkTest { CurrentResult = new MemoryBenchmarkTestResult { MemoryBenchmarkType = MemoryBenchmarkType.Read } });
        MemoryBenchmarkScores.Add(new MemoryBenchmarkTest { CurrentResult = new MemoryBenchmarkTestResult { MemoryBenchmarkType = MemoryBenchmarkType.Write } });
        MemoryBenchmarkScores.Add(new MemoryBenchmarkTest { CurrentResult = new MemoryBenchmarkTestResult { MemoryBenchmarkType = MemoryBenchmarkType.Combined } });
    }

    public List<CpuBenchmarkTest> CpuBenchmarkScores { get; }

    public List<MemoryBenchmarkTest> MemoryBenchmarkScores { get; }

    public ScheduleUploadStatus Status
    {
        get => _status;
        // Raises the change notification for Status through the base helper, passing the null
        // argument as it stands.
        set => SetStruct(ref _status, value, null, nameof(Status));
    }

    public void AddExecution(ScheduleExecution testResults)
    {
        // Only memory and CPU benchmark executions are kept, which lets UpdateTestResults treat
        // every non-CPU entry as a memory result.
        var periodExecutionTestResults = testResults.PeriodExecutions.Where(x =>
            x.TestType is TestType.MemoryBenchmark or TestType.CpuBenchmark).ToList();

        foreach (var periodExecution in periodExecutionTestResults)
        {
            UpdateTestResults(periodExecution);
        }
    }

    /// <summary>
    /// Copies one execution's result into the record with the same key and marks that record
    /// Uploading so that ApplyUploadResult can find it; the cast throws InvalidCastException if
    /// Result is not the type its TestType implies, and a result with no matching record is
    /// ignored.
    /// </summary>
    private void UpdateTestResults(PeriodExecution2 periodExecution)
    {
        if (periodExecution.TestType == TestType.CpuBenchmark)
        {
            var cpuBenchmark = (CpuBenchmarkTestResult)periodExecution.Result;
            var cpuBenchmarkScoreInfo = CpuBenchmarkScores.FirstOrDefault(x =>
                x.InstructionSet == cpuBenchmark.InstructionSet && x.Threads == cpuBenchmark.Threads);

            if (cpuBenchmarkScoreInfo != null)
            {
                cpuBenchmarkScoreInfo.CurrentResult = cpuBenchmark;
                cpuBenchmarkScoreInfo.UploadStatus = ScheduleUploadStatus.Uploading;
            }
        }
        else
        {
            var memoryBenchmark = (MemoryBenchmarkTestResult)periodExecution.Result;
            var memoryBenchmarkInfo = MemoryBenchmarkScores.FirstOrDefault(x => x.BenchType == memoryBenchmark.MemoryBenchmarkType);
            if (memoryBenchmarkInfo != null)
            {
                memoryBenchmarkInfo.CurrentResult = memoryBenchmark;
                memoryBenchmarkInfo.UploadStatus = ScheduleUploadStatus.Uploading;
            }
        }
    }

    public void ApplyUploadResult(
        SolronorScheduleExecutionUploadResultDto solronorScheduleExecutionUploadResultDto)
    {
        // Status is set before any branch, so the overall outcome is shown even when the per-score
        // update below returns early.
        Status = solronorScheduleExecutionUploadResultDto.UploadStatus;

        // Any status other than the two success values counts as a failure: every record still
        // Uploading gets the shared error message and the Error state, while records in other
        // states keep what they had.
        if (solronorScheduleExecutionUploadResultDto.UploadStatus != ScheduleUploadStatus.SuccessWithLicense &&
            solronorScheduleExecutionUploadResultDto.UploadStatus != ScheduleUploadStatus.SuccessWithoutLicense)
        {
            foreach (var cpuBenchmarkScore in CpuBenchmarkScores.Where(x => x.UploadStatus == ScheduleUploadStatus.Uploading))
            {
                cpuBenchmarkScore.ErrorMessage = solronorScheduleExecutionUploadResultDto.ErrorMessage;
                cpuBenchmarkScore.UploadStatus = ScheduleUploadStatus.Error;
            }

            foreach (var memoryBenchmarkScore in MemoryBenchmarkScores.Where(x => x.UploadStatus == ScheduleUploadStatus.Uploading))
            {
                memoryBenchmarkScore.ErrorMessage = solronorScheduleExecutionUploadResultDto.ErrorMessage;
                memoryBenchmarkScore.UploadStatus = ScheduleUploadStatus.Error;
            }

            // Returning here skips the all-properties notification at the end.
            return;
        }

        // Each returned score is matched back to its record by instruction set and thread mode for
        // CPU, or by benchmark type for memory, and entries with no match are skipped.
        foreach (BenchmarkUploadResultDto uploadResult in solronorScheduleExecutionUploadResultDto.BenchmarkUploadResults)
        {
            TestRecordBase score;
            if (uploadResult.TestType == TestType.CpuBenchmark)
            {
                score = CpuBenchmarkScores.FirstOrDefault(a =>
                    a.InstructionSet == uploadResult.CpuBenchmarkScoreDto.InstructionSet &&
                    a.Threads == uploadResult.CpuBenchmarkScoreDto.Threads);
            }
            else
            {
                score = MemoryBenchmarkScores.FirstOrDefault(a => a.BenchType == uploadResult.MemoryBenchmarkScoreDto.BenchType);
            }

            if (score != null)
            {
                // Global rank, same-hardware rank and link are filled only with a license; without
                // one the record keeps its earlier values for them, but it still gets its bar
                // graph and status.
                if (solronorScheduleExecutionUploadResultDto.UploadStatus == ScheduleUploadStatus.SuccessWithLicense)
                {
                    score.GlobalRank = _mapper.FormatRank(uploadResult.Rank);
                    score.SameHardwareRank = _mapper.FormatRank(uploadResult.SameHardwareRank);
                    score.Url = uploadResult.Url;
                }

                score.BarGraphItems = uploadResult.BarGraphDto.BarGraphItemsDto.Select<BarGraphItemDto, BarGraphEntry>(_mapper.CreateBarGraphItem).ToList();
                score.UploadStatus = solronorScheduleExecutionUploadResultDto.UploadStatus;
            }
        }

        // An empty property name tells WPF bindings that every property of this object may have
        // changed.
        RaisePropertyChanged2(string.Empty);
    }
}
