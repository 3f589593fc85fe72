/*
 * Result view model contract that takes a GpuUnrealTestResult through Update.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.GpuUnreal;

public interface IGpuUnrealResultObserver : ITestResultViewModel, INotifyPropertyChanged
{
    void Update(GpuUnrealTestResult result);
}
