/*
 * One log line, with its type, time offset, text access and a Clear method.
 */
using System;
using GarteVio.Data.Tests;

public interface ITestLogLine
{
    TestLogLineType Type { get; }

    TimeSpan Time { get; }

    string GetText();

    string LineStr { get; }

    void Clear();
}
