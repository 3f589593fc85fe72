/*
 * Log line built from a time, type, key, format and arguments, exposing its key and prefix.
 */
using System;

using GarteVio.Data.Tests;

public interface ITestLogLineWriter : ITestLogLine
{
    string GetTypeKey();

    string GetPrefix();

    void Initialize(TimeSpan time, TestLogLineType type, string key, string format, object[] args);
}
