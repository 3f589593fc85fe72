/*
 * Keeps views of a monitoring-only test in step with three sources by raising a change
 * notification with an empty property name. The sources are the test passed to Load, the schedule
 * executor (for one property only), and the localization service. The constructor subscribes to
 * the executor and localization service. Test changes are only forwarded after Load has been
 * called.
 */
#region

using System.Collections.ObjectModel;
using System.ComponentModel;

#endregion

public sealed class GpuUnrealMonitorViewModel : ViewModelBase, ITestLoader, ITestResultViewModel
{
    private MonitoringOnlyTest test;
    private readonly IScheduleExecutor scheduleExecutor;
    private readonly ILocalizationService localizationSource;
    private readonly ObservableCollection<IPackIconViewModel> properties;

    public GpuUnrealMonitorViewModel(IScheduleExecutor executor, ILocalizationService lc)
    {
        scheduleExecutor = executor;
        localizationSource = lc;
        scheduleExecutor.PropertyChanged += ScheduleExecutorOnPropertyChanged;
        localizationSource.PropertyChanged += LocalizationSourceOnPropertyChanged;

        properties = new ObservableCollection<IPackIconViewModel>();
    }

    public ObservableCollection<IPackIconViewModel> Properties => properties;

    public void Load(MonitoringOnlyTest monitoringTest)
    {
        test    =  monitoringTest;
        // The handler ignores which test property changed and refreshes every binding.
        test.PropertyChanged += (sender, args) =>
        {
            OnPropertyChanged(string.Empty);
        };
    }

    private void ScheduleExecutorOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only the one property named by this resource string triggers a refresh; the executor's
        // other property changes are ignored.
        if (e.PropertyName == ResourceStrings.GetString(1375875854))
        {
            OnPropertyChanged(string.Empty);
        }
    }

    private void LocalizationSourceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // A language change can alter any displayed text, so every binding is refreshed.
        OnPropertyChanged(string.Empty);
    }
}
