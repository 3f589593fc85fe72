/*
 * Holds CPU and memory benchmark score lists and a settable upload status. Two apply methods feed
 * it: one takes a test execution, the other a cloud upload result DTO.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Dto.Schedule;

public interface IBenchmarkScheduleViewModel : INotifyPropertyChanged
{
    List<CpuBenchmarkResult> CpuBenchmarkScores { get; }
    List<BenchmarkResult> MemoryBenchmarkScores { get; }
    ScheduleUploadStatus Status { get; set; }

    void ApplyExecution( ITestExecution execution );
    void ApplyUploadResult( SolronorScheduleExecutionUploadResultDto uploadResult );
}
