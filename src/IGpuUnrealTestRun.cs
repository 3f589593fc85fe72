/*
 * Test runner contract for the Unreal GPU test that exposes its config and result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.GpuUnreal;

public interface IGpuUnrealTestRun : ITestRunner, INotifyPropertyChanged
{
    GpuUnrealConfig Config { get; }

    GpuUnrealTestResult Result { get; }
}
