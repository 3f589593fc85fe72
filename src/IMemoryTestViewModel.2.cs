/*
 * A test view model that exposes a memory test configuration and its result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Memory;

#pragma warning disable 1591

public interface IMemoryTestViewModel : ITest, INotifyPropertyChanged {
    MemoryConfig Config { get; }
    MemoryTestResult Result { get; }
}
