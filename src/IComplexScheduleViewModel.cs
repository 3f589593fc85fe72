/*
 * Contract for a schedule editor view model. It exposes the schedule, its periods as observable
 * list items with a selection tracked both by index and by item, and commands to save, load,
 * delete a period and start a test, plus a RefreshSchedule method.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

public interface IComplexScheduleViewModel : INotifyPropertyChanged
{
    ITestSchedule Schedule { get; }

    /// <summary>
    /// Read-only selection, separate from the settable SelectedSchedulePeriodButtonViewModel
    /// further down.
    /// </summary>
    IScheduleListItem SelectedSchedulePeriodButtonUserControlViewModel { get; }

    ObservableCollection<IScheduleListItem> SchedulePeriodButtonUserControlViewModels { get; }

    int SelectedSchedulePeriodButtonViewModelIndex { get; set; }

    ICommand SaveScheduleCommand { get; }

    ICommand LoadScheduleCommand { get; }

    ICommand DeletePeriodCommand { get; }

    IScheduleListItem SelectedSchedulePeriodButtonViewModel { get; set; }

    string CardTitle { get; }

    /// <summary>
    /// Typed as Visibility rather than bool, so the delete button can bind to it directly.
    /// </summary>
    Visibility DeletePeriodButtonVisibility { get; }

    ICommand StartTestCommand { get; }

    bool IsMonitoringEnabled { get; }

    void RefreshSchedule();
}
