/*
 * Bindable waiting screen with settable remaining and maximum elapsed seconds, and done and
 * animated flags. It also has two Visibility values, a current color and brush, labels and a
 * browser command. Start begins the wait.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

public interface IWaitingViewModel : INotifyPropertyChanged
{
    string TitleLabel { get; }

    string SupportLabel { get; }

    double RemainingSeconds { get; set; }

    int MaxElapsedSeconds { get; set; }

    Color CurrentColor { get; }

    SolidColorBrush CurrentColorBrush { get; }

    bool IsWaitingDone { get; set; }

    bool IsWaitingAnimated { get; set; }

    ICommand OpenBrowserCommand { get; }

    Visibility IsDoneWaitingVisible { get; }

    Visibility IsWaitingVisible { get; }

    void Start();
}
