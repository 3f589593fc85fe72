/*
 * Log sink receiving each line's type, elapsed time and text.
 */
using System;
using GarteVio.Data.Tests;

public interface ITestLogListener : ILogLine
{
    void AddLogLine(TestLogLineType lineType, TimeSpan elapsed, string text);
}
