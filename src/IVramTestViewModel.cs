/*
 * Test runner for the VRAM test that exposes its read-only config.
 */
using System.ComponentModel;

using GarteVio.Data.Tests.Vram;

public interface IVramTestViewModel : ITestRunner, INotifyPropertyChanged
{
    VramConfig Config { get; }
}
