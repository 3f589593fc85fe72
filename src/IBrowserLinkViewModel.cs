/*
 * Bindable text for a panel with a title, three text lines and a command that opens a browser.
 */
#pragma warning disable 1591

using System.ComponentModel;
using System.Windows.Input;

public interface IBrowserLinkViewModel : INotifyPropertyChanged {
    string Title { get; }
    string Text1 { get; }
    string Text2 { get; }
    ICommand OpenBrowserCommand { get; }
    string Text3 { get; }
}
