/*
 * Test runner for the CpuLandara test that exposes its config and result.
 */
using System.ComponentModel;

using GarteVio.Data.Tests.Landara;

public interface ICpuLandaraTestViewModel : ITestRunner, INotifyPropertyChanged
{
    CpuLandaraConfig Config { get; }

    CpuLandaraTestResult Result { get; }
}
