/// <summary>
/// Bindable waiting screen with remaining and maximum seconds, a current color and brush, and done
/// and animated flags. Separate Visibility values are exposed for the waiting and done states, and
/// StartWaiting begins the wait.
/// </summary>
public interface IWaitingViewModel : System.ComponentModel.INotifyPropertyChanged
{
    string TitleLabel { get; }
    string SupportLabel { get; }
    
    double RemainingSeconds { get; set; }
    int MaxElapsedSeconds { get; set; }
    
    
    
    System.Windows.Media.Color CurrentColor { get; }
    
    System.Windows.Media.SolidColorBrush CurrentColorBrush { get; }
    
    bool IsWaitingDone { get; set; }
    
    bool IsWaitingAnimated { get; set; }
    
    System.Windows.Input.ICommand OpenBrowserCommand { get; }
    System.Windows.Visibility IsDoneWaitingVisible { get; }
    
    System.Windows.Visibility IsWaitingVisible { get; }
    
    void StartWaiting();
}
