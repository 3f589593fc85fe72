/*
 * Test runner contract for Linpack that also exposes its configuration and result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Linpack;

public interface ICpuLinpackTestRun : ITestRunner, INotifyPropertyChanged
{
    CpuLinpackConfig Config { get; }

    CpuLinpackTestResult Result { get; }
}
