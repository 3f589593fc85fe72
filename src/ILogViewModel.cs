/*
 * Bindable log view model with three settable line collections: the test log, the schedule upload
 * log and the consolidated log. It also has a title and a copy command.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

public interface ILogViewModel : INotifyPropertyChanged
{
    ObservableCollection<ITestLogLine> Log { get; set; }

    ICommand CopyLogCommand { get; }

    string TestLogTitle { get; }

    ObservableCollection<ITestLogLine> ScheduleUploadLog { get; set; }

    ObservableCollection<ITestLogLine> ConsolidatedLog { get; set; }
}
