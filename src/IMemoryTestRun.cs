/*
 * Test runner contract for the memory test that exposes its config and result.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Memory;

public interface IMemoryTestRun : ITestRunner, INotifyPropertyChanged
{
    MemoryConfig Config { get; }

    MemoryTestResult Result { get; }
}
