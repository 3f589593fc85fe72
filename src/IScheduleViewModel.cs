/// <summary>
/// Schedule screen view model that combines the schedule, its period editor and a waiting view. It
/// also offers a start command alongside a CanStartTest flag.
/// </summary>
public interface IScheduleViewModel : System.ComponentModel.INotifyPropertyChanged
{
    ISchedule Schedule { get; }
    ISchedulePeriodViewModel SchedulePeriodUserControlViewModel { get; }
    
    IWaitingViewModel WaitingUserControlViewModel { get; }
    
    System.Windows.Input.ICommand StartTestCommand { get; }
    string CardTitle { get; }
    
    bool CanStartTest { get; }
}
