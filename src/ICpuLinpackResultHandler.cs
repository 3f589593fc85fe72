/*
 * Test result view model that binds a CPU Linpack test result.
 */
using System.ComponentModel;

using GarteVio.Data.Tests.Linpack;

public interface ICpuLinpackResultHandler : ITestResultViewModel, INotifyPropertyChanged
{
    void BindLinpackResult(CpuLinpackTestResult result);
}
