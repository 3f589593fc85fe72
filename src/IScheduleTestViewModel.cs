/*
 * Bindable schedule test screen holding the schedule, a title and child period and waiting view
 * models. It also has a start command with its CanStartTest flag.
 */
using System.ComponentModel;
using System.Windows.Input;

public interface IScheduleTestViewModel : INotifyPropertyChanged
{
    ITestSchedule Schedule { get; }

    string CardTitle { get; }

    IMainViewModel SchedulePeriodUserControlViewModel { get; }

    IWaitingViewModel WaitingUserControlViewModel { get; }

    ICommand StartTestCommand { get; }

    bool CanStartTest { get; }
}
