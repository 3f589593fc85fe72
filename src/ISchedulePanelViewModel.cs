/*
 * Bindable panel contract over one schedule: period button view models with a settable selected
 * item and index, save, load, delete and start commands, a delete button Visibility and
 * ResetSchedule.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

public interface ISchedulePanelViewModel : INotifyPropertyChanged
{
    ISchedule Schedule { get; }

    /// <summary>
    /// Read-only, beside the settable SelectedSchedulePeriodButtonViewModel below.
    /// </summary>
    IPeriodButtonViewModel SelectedSchedulePeriodButtonUserControlViewModel { get; }

    ObservableCollection<IPeriodButtonViewModel> SchedulePeriodButtonUserControlViewModels { get; }

    int SelectedSchedulePeriodButtonViewModelIndex { get; set; }

    ICommand SaveScheduleCommand { get; }

    ICommand LoadScheduleCommand { get; }

    ICommand DeletePeriodCommand { get; }

    IPeriodButtonViewModel SelectedSchedulePeriodButtonViewModel { get; set; }

    string CardTitle { get; }

    Visibility DeletePeriodButtonVisibility { get; }

    ICommand StartTestCommand { get; }

    bool IsMonitoringEnabled { get; }

    void ResetSchedule();
}
