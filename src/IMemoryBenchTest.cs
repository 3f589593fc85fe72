/*
 * Runnable memory benchmark test with a read-only config and a settable result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.MemoryBench;

public interface IMemoryBenchTest : ITest, INotifyPropertyChanged, IBenchmarkTest2
{
    MemoryBenchmarkConfig Config { get; }

    MemoryBenchmarkTestResult TestResult { get; set; }
}
