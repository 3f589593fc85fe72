/*
 * Contract for one test type's runner: Prepare takes a config and returns a TestResult, Start runs
 * or resumes, Stop is awaitable, and log lines arrive through an event.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using GarteVio.Models.Tests;

public interface ITestRunner : INotifyPropertyChanged
{
    TestType TestType { get; }

    TestResult Prepare(ITestConfig config);

    void Start(bool resume);

    Task Stop();

    string MissingDependency { get; }

    event EventHandler<TestLogEventArgs> TestLogLineGenerated;
}
