/*
 * Declares the contracts of a schedule run. ScheduleExecution holds identity, timing, state,
 * result, two log collections and a list of PeriodExecution2 entries. ExecutionDto extends it with
 * a monitoring store and a flag. PeriodExecution2 carries timing, result and double-valued
 * positions for one period. Logger, upload and report interfaces take an execution or plain
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Dto.Schedule;
using GarteVio.Interfaces.Models.Tests;
using GarteVio.Models.Schedule;

public interface ScheduleExecution : INotifyPropertyChanged
{
    /// <summary>
    /// RunId is get-only, while Started, Ended and Elapsed can be set by any holder of the
    /// interface.
    /// </summary>
    Guid RunId { get; }
    DateTime Started { get; set; }
    DateTime Ended { get; set; }
    TimeSpan Elapsed { get; set; }
    TestMachineState State { get; set; }
    ScheduleExecutionResult Result { get; set; }
    /// <summary>
    /// MaxTestLogLineType, Errors and WheaErrors have no setters here, so callers cannot assign
    /// them through this interface.
    /// </summary>
    TestLogLineType MaxTestLogLineType { get; }
    /// <summary>
    /// Log and UploadLog are settable ObservableCollection properties and also have add methods, so
    /// a caller can either replace a whole collection or append to it.
    /// </summary>
    ObservableCollection<ILogLine> Log { get; set; }
    PeriodExecution2 CurrentPeriodExecution { get; }
    /// <summary>
    /// The period list and the current period are get-only, so entries are added through
    /// AddPeriodExecution.
    /// </summary>
    List<PeriodExecution2> PeriodExecutions { get; }
    ISchedule Schedule { get; set; }
    int Errors { get; }
    int WheaErrors { get; }
    string OverheatSensorName { get; set; }
    TimeSpan CompletedPeriodDuration { get; }
    TimeSpan TotalDuration { get; }
    TimeSpan ExecutedDuration { get; set; }
    ObservableCollection<ILogLine> UploadLog { get; set; }
    string StabilityCertificateUrl { get; set; }

    void AddPeriodExecution(PeriodExecution2 periodExecution);
    void AddLogLine(ILogLine logLine, bool refreshLog);
    void AddCompletedHandler(EventHandler<EventArgs> handler);
    void RemoveCompletedHandler(EventHandler<EventArgs> handler);
    void AddUploadLogLine(ILogLine logLine);
}

/// <summary>
/// Listing INotifyPropertyChanged again changes nothing, because ScheduleExecution already extends
/// it.
/// </summary>
public interface ExecutionDto : ScheduleExecution, INotifyPropertyChanged
{
    IDeviceSeriesStore RealTimeMonitoring { get; set; }
    bool IsMonitoringEnabled { get; set; }
}

public interface PeriodExecution2 : INotifyPropertyChanged
{
    string Id { get; set; }
    TimeSpan Duration { get; set; }
    DateTime Started { get; set; }
    DateTime Ended { get; set; }
    TimeSpan ExecutedDuration { get; set; }
    bool IsCompleted { get; set; }
    /// <summary>
    /// Log here is a get-only List, unlike the settable ObservableCollection on ScheduleExecution,
    /// so it raises no collection-change notifications.
    /// </summary>
    List<ILogLine> Log { get; }
    bool IsInfinite { get; set; }
    GarteVio.Models.Tests.TestType TestType { get; set; }
    TestResult Result { get; set; }
    /// <summary>
    /// These four positions are doubles, kept apart from the DateTime Started and Ended values.
    /// </summary>
    double StartX { get; set; }
    double EndX { get; set; }
    double BenchStarted { get; set; }
    double BenchStopped { get; set; }

    void AddLogLine(ILogLine logLine);
}

public interface ExecutionLogger
{
    void OnRunStarted(string name);
    /// <summary>
    /// The finished and failed callbacks receive the whole execution plus a name, while
    /// OnRunStarted receives only a name.
    /// </summary>
    void OnItemFinished(ScheduleExecution execution, string name);
    void OnItemFailed(ScheduleExecution execution, string name);
}

public interface Dispatcher : INotifyPropertyChanged
{
    /// <summary>
    /// The upload is awaited as a Task, and both IsUploading and UploadResult have public setters.
    /// </summary>
    Task UploadScheduleResultAsync(ScheduleExecution execution);
    void ResetUpload();
    bool IsUploading { get; set; }
    SolronorScheduleExecutionUploadResultDto UploadResult { get; set; }
}

public interface IReportUploader
{
    /// <summary>
    /// Only setters are declared, so values given here cannot be read back through this interface.
    /// </summary>
    void SetPrimaryValue(string value);
    void SetSecondaryValue(string value);
}
