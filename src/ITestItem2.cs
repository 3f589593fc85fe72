/*
 * Contract that pairs a test's icon and name with its result and result view model.
 */
using System.ComponentModel;
using GarteVio.Providers.Icons;

public interface ITestItem2 : INotifyPropertyChanged
{
    LandaraPackIconKind TestIcon { get; }

    string TestName { get; }

    ITestResultViewModel PropertyCollection { get; set; }

    TestResult TestResult { get; set; }
}
