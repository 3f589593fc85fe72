/// <summary>
/// Pairs a test result with its icon and name, plus a settable property collection for display.
/// </summary>
public interface ITestResultViewModel : System.ComponentModel.INotifyPropertyChanged
{
    GarteVio.Providers.Icons.LandaraPackIconKind TestIcon { get; }
    string TestName { get; }
    
    IPropertyCollection PropertyCollection { get; set; }
    TestResult TestResult { get; set; }
}
