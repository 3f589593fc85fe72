/*
 * Records one test log entry: a type, a time offset and the line text, which AddLogLine stores
 * together, plus an id fixed when the object is created.
 */
using System;
using GarteVio.Data.Tests;

public sealed class TestLogLine : ITestLogListener, ILogLine
{
    private readonly Guid id;
    private TestLogLineType type;
    private TimeSpan time;
    private string lineStr;
    
    public TestLogLine ()
    {
        // A new Guid per instance, so two entries with identical contents still have distinct ids.
        id = Guid.NewGuid ();
    }
    
    public Guid GetId ()
    {
        return id;
    }
    
    public TestLogLineType Type
    {
        get
        {
            return type;
        }
        private set
        {
            type = value;
        }
    }
    
    public TimeSpan Time
    {
        get
        {
            return time;
        }
        private set
        {
            time = value;
        }
    }
    
    public string GetDisplayText ()
    {
        // Only the time is formatted; the type and line text are not part of this result.
        return ValueFormatter.FormatDuration (Time);
    }
    
    public string LineStr
    {
        get
        {
            return lineStr;
        }
        private set
        {
            lineStr = value;
        }
    }
    
    public void ResetLine ()
    {
    }
    
    public void AddLogLine (TestLogLineType type, TimeSpan time, string lineStr)
    {
        Type = type;
        Time = time;
        LineStr = lineStr;
    }
}
