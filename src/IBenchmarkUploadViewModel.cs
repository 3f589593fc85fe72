/*
 * Bindable state for uploading benchmark results: CPU and memory score lists, an upload status,
 * adding a schedule execution and applying an upload result DTO.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Dto.Schedule;

#pragma warning disable 1591

public interface IBenchmarkUploadViewModel : INotifyPropertyChanged {
    List<CpuBenchmarkTest> CpuBenchmarkScores { get; }
    List<MemoryBenchmarkTest> MemoryBenchmarkScores { get; }
    ScheduleUploadStatus Status { get; set; }
    void AddExecution(ScheduleExecution execution);
    void ApplyUploadResult(SolronorScheduleExecutionUploadResultDto result);
}
