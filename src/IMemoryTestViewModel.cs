/*
 * Result view model contract that takes a MemoryTestResult through Update.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Memory;

public interface IMemoryTestViewModel : ITestResultViewModel, INotifyPropertyChanged
{
    void Update(MemoryTestResult result);
}
