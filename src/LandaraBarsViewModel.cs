/*
 * Turns a list of BarGraphItem values into bar view models for a chart. SetBarItems stores a fresh
 * copy of the caller's list, and assigning BarItems schedules a rebuild on the UI thread through
 * UiDispatcher. The rebuild scales each bar against the largest value by handing that maximum to
 * the factory with every item. It then replaces the bound collection as a whole.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

public sealed class LandaraBarsViewModel : ViewModelBase, IBarChartHost, INotifyPropertyChanged
{
    private ObservableCollection<IBarGraphItemViewModel> _landaraBarUserControlViewModels;
    private List<BarGraphItem>                           _barItems;
    private readonly IViewModelFactory                   _landaraBarUserControlViewModelProvider;

    public LandaraBarsViewModel(IViewModelFactory landaraBarUserControlViewModelProvider)
    {
        _landaraBarUserControlViewModelProvider = landaraBarUserControlViewModelProvider;
    }

    public void SetBarItems(List<BarGraphItem> barItems)
    {
        // A new list keeps later adds or removes on the caller's list from changing the bars. The
        // items themselves are shared, not duplicated.
        var copy = new List<BarGraphItem>();
        copy.AddRange(barItems);
        BarItems = copy;
    }

    public ObservableCollection<IBarGraphItemViewModel> LandaraBarUserControlViewModels
    {
        get => _landaraBarUserControlViewModels;
        set => RaiseAndSetIfChanged(ref _landaraBarUserControlViewModels, value);
    }

    public List<BarGraphItem> BarItems
    {
        get => _barItems;
        set
        {
            _barItems = value;
            AsyncUpdateLandaraBarItems();
        }
    }

    private void AsyncUpdateLandaraBarItems()
    {
        UiDispatcher.DoOnMainThread(InternalUpdateLandaraBarItems);
    }

    private void InternalUpdateLandaraBarItems()
    {
        var result = new List<IBarGraphItemViewModel>();

        // Null or empty input returns early, so the bars shown before stay in place.
        if (BarItems == null || BarItems.Count == 0) return;

        // For values 3, 6 and 12, the factory receives 12 with each item, so every bar is sized
        // relative to the largest one.
        int max = BarItems.Max(a => a.Value);

        foreach (var barItem in BarItems)
        {
            result.Add(_landaraBarUserControlViewModelProvider.New(barItem, max));
        }

        // A new collection replaces the old one instead of being edited in place, so one change
        // notification covers the whole rebuild.
        LandaraBarUserControlViewModels = new ObservableCollection<IBarGraphItemViewModel>(result);
    }
}
