/*
 * Bindable title and renewal labels for a license notice, plus a command that opens a browser.
 */
using System.ComponentModel;
using System.Windows.Input;

#pragma warning disable 1591

public interface ILicenseViewModel : INotifyPropertyChanged {
    string TitleLabel { get; }
    string LicenseRenewLabel { get; }
    ICommand OpenBrowserCommand { get; }
}
