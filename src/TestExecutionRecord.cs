/*
 * Holds the state of one test execution within a run: identity, timing, completion flags, test
 * type, numeric start and end positions and a list of log lines. The constructor gives each record
 * a fresh log list and a new GUID as its Id. Only Result raises a change notification, through
 * SetReference; every other property is a plain field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.Tests;

public sealed class TestExecutionRecord : NotifyPropertyChangedBase, PeriodExecution2, INotifyPropertyChanged
{
    private TestResult m_Result;
    private string m_Id;
    private TimeSpan m_Duration;
    private DateTime m_Started;
    private DateTime m_Ended;
    private TimeSpan m_ExecutedDuration;
    private bool m_IsCompleted;
    private List<ILogLine> m_Log;
    private bool m_IsInfinite;
    private TestType m_TestType;
    private double m_StartX;
    private double m_EndX;
    private double m_BenchStarted;
    private double m_BenchStopped;

    public TestExecutionRecord()
    {
        // Log has a private setter, so this list is the only one a record holds; callers add to it
        // through AddLogLine or through the list itself.
        Log = new List<ILogLine>();
        Id = Guid.NewGuid().ToString();
    }

    public string Id
    {
        get => m_Id;
        set => m_Id = value;
    }

    public TimeSpan Duration
    {
        get => m_Duration;
        set => m_Duration = value;
    }

    public DateTime Started
    {
        get => m_Started;
        set => m_Started = value;
    }

    public DateTime Ended
    {
        get => m_Ended;
        set => m_Ended = value;
    }

    public TimeSpan ExecutedDuration
    {
        get => m_ExecutedDuration;
        set => m_ExecutedDuration = value;
    }

    public bool IsCompleted
    {
        get => m_IsCompleted;
        set => m_IsCompleted = value;
    }

    public List<ILogLine> Log
    {
        get => m_Log;
        private set => m_Log = value;
    }
    public bool IsInfinite 
    {
        get => m_IsInfinite;
        set => m_IsInfinite = value;
    }
    public TestType TestType 
    { 
        get => m_TestType;
        set => m_TestType = value; 
    }

    public TestResult Result
    {
        get => m_Result;
        set => SetReference(ref m_Result, value, null, StringResolver.ResolveString(-406588223));
    }

    public double StartX
    {
        get => m_StartX;
        set => m_StartX = value;
    }

    public double EndX
    {
        get => m_EndX;
        set => m_EndX = value;
    }

    public double BenchStarted { get => m_BenchStarted; set => m_BenchStarted = value; }
    public double BenchStopped { get => m_BenchStopped; set => m_BenchStopped = value; }

    public void AddLogLine(ILogLine line)
    {
        // Appends without checking for duplicates or null lines.
        Log.Add(line);
    }
}
