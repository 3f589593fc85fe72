/*
 * Bindable update view model with read-only labels and two commands, a browser command and an
 * auto-update command. Its download progress, busy flag and error fields are settable, and changes
 * reach the view through INotifyPropertyChanged.
 */
using System.ComponentModel;
using System.Windows.Input;

public interface IAutoUpdateViewModel : INotifyPropertyChanged
{
    ICommand OpenBrowserCommand { get; }

    ICommand AutoUpdateCommand { get; }

    string TitleLabel { get; }

    string VersionLabel { get; }

    string SolronorLabel { get; }

    int DownloadProgress { get; set; }

    bool IsDownloadInProgress { get; set; }

    bool AutoUpdateCapable { get; }

    bool HasError { get; set; }

    string Error { get; set; }

    string DownloadingLabel { get; }

    string VersionUpdateButtonText { get; }
}
