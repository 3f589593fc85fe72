/*
 * One log entry with a type, a TimeSpan time, its text and a reset method.
 */
using System;
using GarteVio.Data.Tests;

#pragma warning disable 1591

public interface ILogLine {
    TestLogLineType Type { get; }
    TimeSpan Time { get; }
    string GetDisplayText();
    string LineStr { get; }
    void ResetLine();
}
