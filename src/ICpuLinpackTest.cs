/*
 * Runnable test contract that also exposes a read-only Linpack config and result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Linpack;

public interface ICpuLinpackTest : ITest, INotifyPropertyChanged
{
    CpuLinpackConfig Config { get; }

    CpuLinpackTestResult Result { get; }
}
