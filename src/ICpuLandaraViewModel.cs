/*
 * A test view model that exposes a CpuLandara configuration and its test result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Landara;

#pragma warning disable 1591

public interface ICpuLandaraViewModel : ITest, INotifyPropertyChanged {
    CpuLandaraConfig Config { get; }
    CpuLandaraTestResult Result { get; }
}
