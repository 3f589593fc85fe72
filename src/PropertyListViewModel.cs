/*
 * Forwards change notifications from the schedule executor, the current test model and the
 * localizer as a single refresh of every binding. Each source is handled by raising
 * PropertyChanged with an empty name, which WPF treats as a change to all properties. For the
 * executor, only one specific property name triggers this. Update swaps in the model whose changes
 * are relayed.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

public sealed class PropertyListViewModel : NotifyPropertyChangedBase, IOxyGraphCollectionViewModel, IPropertyCollection, INotifyPropertyChanged
{
    private MonitoringOnlyTestModel _model;
    private readonly IScheduleExecutor _scheduleExecutor;
    private readonly ILocalizer _localizer;
    private readonly ObservableCollection<IDisplayItem> _properties;

    public PropertyListViewModel(IScheduleExecutor scheduleExecutor, ILocalizer localizer)
    {
        _scheduleExecutor = scheduleExecutor;
        _localizer = localizer;
        _scheduleExecutor.PropertyChanged += (sender, args) =>
        {
            if (args.PropertyName == StringResolver.ResolveString(-406627245))
            {
                RaisePropertyChanged2(string.Empty);
            }
        };
        _localizer.PropertyChanged += LocalizerPropertyChanged;
        _properties = new ObservableCollection<IDisplayItem>();
    }

    public ObservableCollection<IDisplayItem> Properties => _properties;

    public void Update(MonitoringOnlyTestModel model)
    {
        _model = model;
        _model.PropertyChanged += ModelPropertyChanged;
    }

    private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }

    private void LocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
