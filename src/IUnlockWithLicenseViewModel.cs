/// <summary>
/// Three lines of unlock-with-license text plus a command that opens a browser.
/// </summary>
public interface IUnlockWithLicenseViewModel : System.ComponentModel.INotifyPropertyChanged
{
    string UnlockWithLicenseText1
    { get; }
    string UnlockWithLicenseText2
    { get; }
    string UnlockWithLicenseText3
    { get; }
    System.Windows.Input.ICommand OpenBrowserCommand { get; }
}
