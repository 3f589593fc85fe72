/*
 * Runnable test contract: Prepare takes a config and returns a TestResult, Start has a resume
 * flag, Stop returns a Task, and log lines arrive by event.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using GarteVio.Models.Tests;

public interface ITest : INotifyPropertyChanged
{
    TestType TestType { get; }

    TestResult Prepare(Placeholder config);

    void Start(bool resume);

    Task Stop();

    string MissingDependency { get; }

    event EventHandler<TestLogEventArgs> TestLogLineGenerated;
}
