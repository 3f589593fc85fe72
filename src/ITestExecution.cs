/*
 * Contract for the record of one schedule execution. It holds the run id, start and end times,
 * elapsed and executed durations, machine state, result, per-period records with the current one,
 * error and WHEA error counts, an overheat sensor name and a stability certificate URL string. It
 * keeps a main log and an upload log; AddLogLine takes an upload flag, and log changes reach
 * handlers added through AddLogChangedHandler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Data.Tests;
using GarteVio.Interfaces.Models.Tests;
using GarteVio.Models.Schedule;

public interface ITestExecution : INotifyPropertyChanged
{
    Guid RunId { get; }

    DateTime Started { get; set; }

    DateTime Ended { get; set; }

    TimeSpan Elapsed { get; set; }

    TestMachineState State { get; set; }

    ScheduleExecutionResult Result { get; set; }

    TestLogLineType MaxTestLogLineType { get; }

    ObservableCollection<ITestLogLine> Log { get; set; }

    ITestExecutionRecord CurrentPeriodExecution { get; }

    List<ITestExecutionRecord> PeriodExecutions { get; }

    ITestSchedule Schedule { get; set; }

    int Errors { get; }

    int WheaErrors { get; }

    string OverheatSensorName { get; set; }

    TimeSpan CompletedPeriodDuration { get; }

    TimeSpan TotalDuration { get; }

    TimeSpan ExecutedDuration { get; set; }

    ObservableCollection<ITestLogLine> UploadLog { get; set; }

    string StabilityCertificateUrl { get; set; }

    void AddPeriodExecution(ITestExecutionRecord periodExecution);

    void AddLogLine(ITestLogLine line, bool upload);

    void AddLogChangedHandler(EventHandler<EventArgs> handler);

    void RemoveLogChangedHandler(EventHandler<EventArgs> handler);

    void AddUploadLogLine(ITestLogLine line);
}
