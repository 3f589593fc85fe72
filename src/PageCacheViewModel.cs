/*
 * Holds the state of one scheduled run: a fixed run id, timing, state and result with change
 * notification, the full and upload logs, and the list of period executions. Error counts and
 * completed duration are summed from that list on each read. AddPeriodExecution appends a period
 * and makes it the target for later AddLogLine calls that ask to log into the current period.
 */
using GarteVio.Data.Tests;
using GarteVio.Models.Schedule;
using GarteVio.Interfaces.Models.Tests;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;

public class PageCacheViewModel : NotifyPropertyChangedBase, ScheduleExecution, INotifyPropertyChanged {
    public PageCacheViewModel() {
        ExecutedDuration = new TimeSpan();
        Log = new ObservableCollection<ILogLine>();
        UploadLog = new ObservableCollection<ILogLine>();
        periodExecutions = new List<PeriodExecution2>();
        runId = Guid.NewGuid();
    }

    private TimeSpan elapsed;
    private ScheduleExecutionResult result;
    private TestMachineState state;
    private PeriodExecution2 currentPeriodExecution;
    private readonly Guid runId;
    private readonly List<PeriodExecution2> periodExecutions;
    public Guid RunId { get { return runId; } }
    public DateTime Started { get; set; }
    public DateTime Ended { get; set; }
    public TimeSpan Elapsed {
        get { return elapsed; }
        set { SetStruct(ref elapsed, value, null, StringResolver.ResolveString(-406588245)); }
    }
    public TestMachineState State {
        get { return state; }
        set { SetStruct(ref state, value, null, StringResolver.ResolveString(-406588227)); }
    }
    public ScheduleExecutionResult Result {
        get { return result; }
        set { SetStruct(ref result, value, null, StringResolver.ResolveString(-406588223)); }
    }
    public TestLogLineType MaxTestLogLineType {
        // Info when the log is null or empty; otherwise the highest Type of any line.
        get { return Log == null || !Log.Any() ? TestLogLineType.Info : Log.Max(a => a.Type); }
    }
    public ObservableCollection<ILogLine> Log { get; set; }
    public ObservableCollection<ILogLine> UploadLog { get; set; }
    public PeriodExecution2 CurrentPeriodExecution {
        get {
            // This is the last added period, the same item that AddPeriodExecution stores in
            // currentPeriodExecution.
            if (PeriodExecutions == null || !PeriodExecutions.Any()) return null;
            return PeriodExecutions.Last();
        }
    }
    public List<PeriodExecution2> PeriodExecutions { get { return periodExecutions; } }
    public ISchedule Schedule { get; set; }
    /// <summary>
    /// Periods without a Result count as zero; for example, results with 2 errors, none and 3
    /// errors give 5.
    /// </summary>
    public int Errors { get { return PeriodExecutions.Sum(a => a.Result?.Errors ?? 0); } }
    public int WheaErrors { get { return PeriodExecutions.Sum(a => a.Result?.WheaErrors ?? 0); } }
    public string OverheatSensorName { get; set; }
    public TimeSpan CompletedPeriodDuration {
        get {
            return PeriodExecutions.Where(a => a.IsCompleted).Aggregate(new TimeSpan(), (a, c) => a + c.Duration);
        }
    }
    public TimeSpan TotalDuration {
        get {
            // Sums the planned durations of all periods in Schedule, so Schedule must be set
            // before this is read. Unlike CompletedPeriodDuration, it ignores what has actually
            // run.
            return Schedule.Periods.Aggregate(new TimeSpan(), (c, x) => c + x.Duration);
        }
    }
    public TimeSpan ExecutedDuration { get; set; }
    public void AddPeriodExecution(PeriodExecution2 periodExecution) {
        periodExecutions.Add(periodExecution);
        currentPeriodExecution = periodExecution;
        PeriodExecutionAdded?.Invoke(this, EventArgs.Empty);
        RaisePropertyChanged2(StringResolver.ResolveString(-406588206));
    }
    public void AddLogLine(ILogLine logLine, bool addToPeriodExecution) {
        // With addToPeriodExecution true, AddPeriodExecution must have been called first, because
        // currentPeriodExecution is null until then.
        if (addToPeriodExecution) currentPeriodExecution.AddLogLine(logLine);
        Log.Add(logLine);
        RaisePropertyChanged2(StringResolver.ResolveString(-406588169));
    }
    public void AddUploadLogLine(ILogLine logLine) {
        // Unlike AddLogLine, this raises no property change.
        UploadLog.Add(logLine);
    }
    public string StabilityCertificateUrl { get; set; }
    public event EventHandler<EventArgs> PeriodExecutionAdded;
    /// <summary>
    /// Handlers added here fire on every AddPeriodExecution call, since they attach to
    /// PeriodExecutionAdded.
    /// </summary>
    public void AddCompletedHandler(EventHandler<EventArgs> handler) {
        PeriodExecutionAdded += handler;
    }
    public void RemoveCompletedHandler(EventHandler<EventArgs> handler) {
        PeriodExecutionAdded -= handler;
    }
}
