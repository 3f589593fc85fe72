/*
 * Runnable test with a settable 3D GPU config and a read-only result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Gpu3d;

public interface IGpu3dTest : ITest, INotifyPropertyChanged
{
    Gpu3dConfig Config { get; set; }

    Gpu3dTestResult Result { get; }
}
