/*
 * Bindable update dialog contract: browser and auto-update commands, title, version and download
 * labels, settable progress, in-progress and error state, and a read-only AutoUpdateCapable flag.
 */
using System.ComponentModel;
using System.Windows.Input;

public interface IUpdateViewModel : INotifyPropertyChanged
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
