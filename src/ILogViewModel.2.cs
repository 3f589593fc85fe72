/*
 * Bindable log view with three line collections, for the test log, the schedule upload log and a
 * consolidated log, plus a copy command and a title.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

#pragma warning disable 1591

public interface ILogViewModel : INotifyPropertyChanged {
    ObservableCollection<ILogLine> Log { get; set; }
    ICommand CopyLogCommand { get; }
    string TestLogTitle { get; }
    ObservableCollection<ILogLine> ScheduleUploadLog { get; set; }
    ObservableCollection<ILogLine> ConsolidatedLog { get; set; }
}
