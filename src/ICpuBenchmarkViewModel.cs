/*
 * CPU benchmark test runner exposing its config, result and start and stop events.
 */
using System.ComponentModel;

using GarteVio.Data.Tests.CpuBench;

public interface ICpuBenchmarkViewModel : ITestRunner, INotifyPropertyChanged, IBenchmarkEvents
{
    CpuBenchmarkConfig Config { get; }

    CpuBenchmarkTestResult TestResult { get; }
}
