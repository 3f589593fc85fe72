/*
 * Tracks the upload state and scores of CPU and memory benchmark runs in a schedule. The
 * constructor creates one placeholder entry for each expected benchmark. ApplyExecution then
 * attaches each started run's result to its placeholder and marks it Uploading. ApplyUploadResult
 * later moves those entries to Error, or to a success status with ranks, a link and bar graph
 * data. CPU entries are matched by instruction set and thread mode, memory entries by benchmark
 * type, so a run with no placeholder is never shown. The two lists are built once and exposed
 * directly; only their entries change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GarteVio.Data.Benchmark;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Dto.Benchmark;
using GarteVio.Dto.Schedule;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;

public sealed class BenchmarkScoresViewModel : ViewModelBase, IBenchmarkScheduleViewModel, INotifyPropertyChanged
{
    private readonly IBenchmarkDtoMapper api;
    private readonly List<CpuBenchmarkResult> cpuBenchmarkScores;
    private readonly List<BenchmarkResult> memBenchmarkScores;
    private ScheduleUploadStatus status;

    public BenchmarkScoresViewModel(ITestContext appState, IBenchmarkDtoMapper apiService)
    {
        api = apiService;

        // The CPU placeholders are SSE single-thread and multi-thread in every case, plus AVX
        // single-thread and multi-thread only when the test options report AVX support. That gives
        // two or four entries.
        cpuBenchmarkScores = new List<CpuBenchmarkResult>();
        
        cpuBenchmarkScores.Add(new CpuBenchmarkResult
        {
            CurrentResult = new CpuBenchmarkTestResult
            {
                Threads = CpuBenchmarkThreads.Single,
                InstructionSet = CpuLandaraInstructionSet.Sse,
            }
        });
        cpuBenchmarkScores.Add(new CpuBenchmarkResult
        {
            CurrentResult = new CpuBenchmarkTestResult
            {
                Threads = CpuBenchmarkThreads.Multiple,
                InstructionSet = CpuLandaraInstructionSet.Sse,
            }
        });
        
        if (appState.GetTestOptions().CheckCpuSupportAvx())
        {
            cpuBenchmarkScores.Add(new CpuBenchmarkResult
            {
                CurrentResult = new CpuBenchmarkTestResult
                {
                    Threads = CpuBenchmarkThreads.Single,
                    InstructionSet = CpuLandaraInstructionSet.Avx,
                }
            });
            cpuBenchmarkScores.Add(new CpuBenchmarkResult
            {
                CurrentResult = new CpuBenchmarkTestResult
                {
                    Threads = CpuBenchmarkThreads.Multiple,
                    InstructionSet = CpuLandaraInstructionSet.Avx,
                }
            });
        }

        // There are three memory placeholders, one for each type: read, write and combined.
        memBenchmarkScores = new List<BenchmarkResult>();

        memBenchmarkScores.Add(new BenchmarkResult
        {
            CurrentResult = new MemoryBenchmarkTestResult
            {
                MemoryBenchmarkType = MemoryBenchmark.MemoryBenchmarkType.Read,
            }
        });
        memBenchmarkScores.Add(new BenchmarkResult
        {
            CurrentResult = new MemoryBenchmarkTestResult
            {
                MemoryBenchmarkType = MemoryBenchmark.MemoryBenchmarkType.Write,
            }
        });
        memBenchmarkScores.Add(new BenchmarkResult
        {
            CurrentResult = new MemoryBenchmarkTestResult
            {
                MemoryBenchmarkType = MemoryBenchmark.MemoryBenchmarkType.Combined,
            }
        });
    }
    public List<CpuBenchmarkResult> CpuBenchmarkScores => cpuBenchmarkScores;
    public List<BenchmarkResult> MemoryBenchmarkScores => memBenchmarkScores;

    /// <summary>
    /// Holds the overall status of the last upload. ApplyUploadResult sets it first, so it is
    /// updated even when the upload failed.
    /// </summary>
    public ScheduleUploadStatus Status
    {
        get => status;
        set => SetProperty(ref status, value);
    }


    /// <summary>
    /// Only CPU and memory benchmark records are passed on and other test types are skipped, so the
    /// else branch in AddStartedTest sees memory records only.
    /// </summary>
    public void ApplyExecution(ITestExecution dto)
    {
        var benchmarkTests = dto.PeriodExecutions.Where(x =>
            x.TestType == TestType.CpuBenchmark || x.TestType == TestType.MemoryBenchmark).ToList();
        foreach (var periodExecutionDto in benchmarkTests)
        {
            AddStartedTest(periodExecutionDto);
        }
    }

    /// <summary>
    /// x.Result must be the result type that matches x.TestType, or the cast throws
    /// InvalidCastException. A result whose key has no placeholder gets null and is dropped. For
    /// example, an AVX run finds nothing when the constructor added no AVX entries.
    /// </summary>
    private void AddStartedTest(ITestExecutionRecord x)
    {
        if (x.TestType == TestType.CpuBenchmark)
        {
            var result = (CpuBenchmarkTestResult)x.Result;
            var score = cpuBenchmarkScores.FirstOrDefault(s => s.InstructionSet == result.InstructionSet &&
                                                               s.Threads == result.Threads);
            if (score != null)
            {
                score.CurrentResult = result;
                score.UploadStatus = ScheduleUploadStatus.Uploading;
            }
        }
        else
        {
            var result = (MemoryBenchmarkTestResult)x.Result;
            var score = memBenchmarkScores.FirstOrDefault(s => s.BenchType == result.MemoryBenchmarkType);
            if (score != null)
            {
                score.CurrentResult = result;
                score.UploadStatus = ScheduleUploadStatus.Uploading;
            }
        }
    }

    public void ApplyUploadResult(SolronorScheduleExecutionUploadResultDto uploadResults)
    {
        this.Status = uploadResults.UploadStatus;
        // Any status other than the two success values counts as failure. Each entry still marked
        // Uploading gets the upload's error message and Error status, and the method returns
        // before the per-benchmark results are read.
        if (uploadResults.UploadStatus != ScheduleUploadStatus.SuccessWithLicense &&
            uploadResults.UploadStatus != ScheduleUploadStatus.SuccessWithoutLicense)
        {
            var cpuS = cpuBenchmarkScores.Where(x => x.UploadStatus == ScheduleUploadStatus.Uploading);
            foreach (var score in cpuS)
            {
                score.ErrorMessage = uploadResults.ErrorMessage;
                score.UploadStatus = ScheduleUploadStatus.Error;
            }

            var memS = memBenchmarkScores.Where(x => x.UploadStatus == ScheduleUploadStatus.Uploading);
            foreach (var score in memS)
            {
                score.ErrorMessage = uploadResults.ErrorMessage;
                score.UploadStatus = ScheduleUploadStatus.Error;
            }
            return;
        }

        // On success, each returned score is matched to its placeholder the same way
        // AddStartedTest matches results. Any type other than CPU is read as a memory score.
        foreach (var dto in uploadResults.BenchmarkUploadResults)
        {
            BenchmarkContext item = null;
            if (dto.TestType == TestType.CpuBenchmark)
            {
                item = cpuBenchmarkScores.FirstOrDefault(x =>
                    x.InstructionSet == dto.CpuBenchmarkScoreDto.InstructionSet &&
                    x.Threads == dto.CpuBenchmarkScoreDto.Threads);
            }
            else
            {
                item = memBenchmarkScores.FirstOrDefault(x => x.BenchType == dto.MemoryBenchmarkScoreDto.BenchType);
            }

            if (item != null)
            {
                // Both ranks and the link are filled only for SuccessWithLicense.
                // SuccessWithoutLicense still sets the bar graph and the status.
                if (uploadResults.UploadStatus == ScheduleUploadStatus.SuccessWithLicense)
                {
                    item.GlobalRank = api.GetOrdinalNumber(dto.Rank);
                    item.SameHardwareRank = api.GetOrdinalNumber(dto.SameHardwareRank);
                    item.Url = dto.Url;
                }

                item.BarGraphItems = dto.BarGraphDto.BarGraphItemsDto.Select(api.ConvertToVm).ToList();
                item.UploadStatus = uploadResults.UploadStatus;
            }
        }

        // An empty property name tells bindings that every property changed, so views re-read the
        // lists and their entries.
        OnPropertyChanged(string.Empty);
    }
}
