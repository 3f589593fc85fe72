/*
 * Result view model contract that loads a MonitoringOnlyTest.
 */
using System.ComponentModel;

public interface ITestLoader : ITestResultViewModel, INotifyPropertyChanged
{
    void Load(MonitoringOnlyTest test);
}
