/*
 * Runnable test exposing a read-only GpuUnrealConfig and GpuUnrealTestResult.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.GpuUnreal;

public interface IGpuUnrealTest : ITest, INotifyPropertyChanged
{
    GpuUnrealConfig Config { get; }

    GpuUnrealTestResult Result { get; }
}
