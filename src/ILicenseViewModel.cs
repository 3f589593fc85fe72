/*
 * Bindable license prompt with a title, a renew label and a browser-opening command.
 */
using System.ComponentModel;
using System.Windows.Input;

public interface ILicenseViewModel : INotifyPropertyChanged
{
    string TitleLabel { get; }

    string LicenseRenewLabel { get; }

    ICommand OpenBrowserCommand { get; }
}
