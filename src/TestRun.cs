/*
 * View model for a single test run: its timing, result and state, the run-wide and upload logs,
 * the schedule and the execution of each period. The constructor creates empty logs, an empty
 * period list and a new RunId. Periods are appended with AddPeriodExecution, which also makes the
 * new period the target of AddLogLine when addToPeriod is true. Error counts and durations are
 * summed from the periods or the schedule on every read rather than stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

public class TestRun : ViewModelBase, ITestExecution, INotifyPropertyChanged
{
    private TimeSpan m_Elapsed;

    private GarteVio.Models.Schedule.ScheduleExecutionResult m_Result;

    private GarteVio.Interfaces.Models.Tests.TestMachineState m_State;

    private ITestExecutionRecord m_LastPeriodExecution;

    private readonly Guid m_RunId;

    private DateTime m_Started;

    private DateTime m_Ended;

    private System.Collections.ObjectModel.ObservableCollection<ITestLogLine> m_Log;

    private System.Collections.ObjectModel.ObservableCollection<ITestLogLine> m_UploadLog;

    private readonly System.Collections.Generic.List<ITestExecutionRecord> m_PeriodExecutions;

    private ITestSchedule m_Schedule;

    private string m_OverheatSensorName;

    private TimeSpan m_ExecutedDuration;

    private string m_StabilityCertificateUrl;

    /// <summary>
    /// Only Elapsed, Result and State raise change notifications through SetProperty; the other
    /// settable properties are plain fields.
    /// </summary>
    public TimeSpan Elapsed
    {
        get
        {
            return m_Elapsed;
        }

        set
        {
            SetProperty(ref m_Elapsed, value);
        }
    }

    public GarteVio.Models.Schedule.ScheduleExecutionResult Result
    {
        get
        {
            return m_Result;
        }

        set
        {
            SetProperty(ref m_Result, value);
        }
    }

    public GarteVio.Interfaces.Models.Tests.TestMachineState State
    {
        get
        {
            return m_State;
        }

        set
        {
            SetProperty(ref m_State, value);
        }
    }

    public GarteVio.Data.Tests.TestLogLineType MaxTestLogLineType
    {
        get
        {
            // An empty or null log reports Info; otherwise the result is the highest Type, by enum
            // value, among all lines.
            if (Log == null || Log.Count == 0)
            {
                return GarteVio.Data.Tests.TestLogLineType.Info;
            }
            return Log.Max((ITestLogLine a) => a.Type);
        }
    }

    public Guid RunId
    {
        get
        {
            return m_RunId;
        }
    }

    public DateTime Started
    {
        get
        {
            return m_Started;
        }
        set
        {
            m_Started = value;
        }
    }

    public DateTime Ended
    {
        get
        {
            return m_Ended;
        }
        set
        {
            m_Ended = value;
        }
    }

    public System.Collections.ObjectModel.ObservableCollection<ITestLogLine> Log
    {
        get
        {
            return m_Log;
        }
        set
        {
            m_Log = value;
        }
    }

    public System.Collections.ObjectModel.ObservableCollection<ITestLogLine> UploadLog
    {
        get
        {
            return m_UploadLog;
        }
        set
        {
            m_UploadLog = value;
        }
    }

    public ITestExecutionRecord CurrentPeriodExecution
    {
        get
        {
            // Null when no period has been added; otherwise the most recently added one, which is
            // the same object AddLogLine writes to.
            if (!ListExtensions.HasItems(PeriodExecutions))
            {
                return null;
            }
            return PeriodExecutions.Last();
        }
    }

    public System.Collections.Generic.List<ITestExecutionRecord> PeriodExecutions
    {
        get
        {
            return m_PeriodExecutions;
        }
    }

    public ITestSchedule Schedule
    {
        get
        {
            return m_Schedule;
        }

        set
        {
            m_Schedule = value;
        }
    }

    public int Errors
    {
        get
        {
            // A period without a Result counts as 0, so periods with 2 errors, no result and 3
            // errors sum to 5.
            return PeriodExecutions.Sum(a => a.Result?.Errors ?? 0);
        }
    }

    public int WheaErrors
    {
        get
        {
            // Same null rule as Errors.
            return PeriodExecutions.Sum(a => a.Result?.WheaErrors ?? 0);
        }
    }

    public string OverheatSensorName
    {
        get
        {
            return m_OverheatSensorName;
        }

        set
        {
            m_OverheatSensorName = value;
        }
    }

    public TimeSpan CompletedPeriodDuration
    {
        get
        {
            var startDuration = new TimeSpan(0);
            // Only completed periods count; a period in progress adds nothing until IsCompleted is
            // true.
            return PeriodExecutions.Where(a => a.IsCompleted).Aggregate(startDuration, (a, c) => a + c.Duration);
        }
    }

    public TimeSpan TotalDuration
    {
        get
        {
            var startDuration = new TimeSpan(0);
            // Planned length of the whole schedule; Schedule must be set first or this throws.
            return Schedule.Periods.Aggregate(startDuration, (a, c) => a + c.Duration);
        }
    }

    public TimeSpan ExecutedDuration
    {
        get
        {
            return m_ExecutedDuration;
        }

        set
        {
            m_ExecutedDuration = value;
        }
    }

    public string StabilityCertificateUrl
    {
        get
        {
            return m_StabilityCertificateUrl;
        }

        set
        {
            m_StabilityCertificateUrl = value;
        }
    }

    public void AddPeriodExecution(ITestExecutionRecord periodExecution)
    {
        PeriodExecutions.Add(periodExecution);
        // Remembered as the period that AddLogLine appends to.
        m_LastPeriodExecution = periodExecution;
        // LogChanged fires only here, when a period is added, and not when log lines are added.
        this.LogChanged?.Invoke(this, EventArgs.Empty);
        RaisePropertyChanged(ResourceStrings.GetString(1375902365));
    }

    public void AddLogLine(ITestLogLine line, bool addToPeriod)
    {
        if (addToPeriod)
        {
            // addToPeriod requires an earlier AddPeriodExecution, otherwise m_LastPeriodExecution
            // is null and this throws. The line is also added to the run-wide Log either way.
            m_LastPeriodExecution.AppendLogLine(line);
        }
        Log.Add(line);
        RaisePropertyChanged(ResourceStrings.GetString(1375902394));
    }

    public void AddUploadLogLine(ITestLogLine line)
    {
        // Only the collection's own change events are raised here.
        UploadLog.Add(line);
    }

    public void AddLogChangedHandler(EventHandler<EventArgs> handler)
    {
        LogChanged += handler;
    }

    public void RemoveLogChangedHandler(EventHandler<EventArgs> handler)
    {
        LogChanged -= handler;
    }

    public TestRun()
    {
        ExecutedDuration = default(TimeSpan);
        Log = new System.Collections.ObjectModel.ObservableCollection<ITestLogLine>();
        UploadLog = new System.Collections.ObjectModel.ObservableCollection<ITestLogLine>();
        m_PeriodExecutions = new System.Collections.Generic.List<ITestExecutionRecord>();
        // Each instance gets its own RunId, which never changes afterwards.
        m_RunId = Guid.NewGuid();
    }

    private event EventHandler<EventArgs> LogChanged;
}
