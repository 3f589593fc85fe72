/*
 * Test runner contract for the power supply test that exposes its config but no result property.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.PowerSupply;

public interface IPowerSupplyTestRun : ITestRunner, INotifyPropertyChanged
{
    PowerSupplyConfig Config { get; }
}
