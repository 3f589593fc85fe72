/*
 * Log line set up from a severity type, a TimeSpan and a message.
 */
using System;

using GarteVio.Data.Tests;

public interface ITestLogEntryWriter : ITestLogLine
{
    void Initialize(TestLogLineType type, TimeSpan time, string message);
}
