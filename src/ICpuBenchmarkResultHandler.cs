/*
 * Test result view model that binds a CPU benchmark test result.
 */
using System.ComponentModel;

using GarteVio.Data.Tests.CpuBench;

public interface ICpuBenchmarkResultHandler : ITestResultViewModel, INotifyPropertyChanged
{
    void BindTestResult(CpuBenchmarkTestResult result);
}
