/*
 * Contract for a license unlock panel: three text parts and a command to open a browser.
 */
using System.ComponentModel;
using System.Windows.Input;

public interface IUnlockLicenseViewModel : INotifyPropertyChanged
{
    string UnlockWithLicenseText1 { get; }

    string UnlockWithLicenseText2 { get; }

    string UnlockWithLicenseText3 { get; }

    ICommand OpenBrowserCommand { get; }
}
