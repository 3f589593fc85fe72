/*
 * Turns a list of bar entries into one collection of per-bar view models. Update copies the list
 * into BarItems, whose setter rebuilds the collection on the UI thread; each bar is made by the
 * factory with the largest Value in the set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

public sealed class LandaraBarsViewModel : NotifyPropertyChangedBase, IBarChartViewModel
{
    private readonly IViewModelFactory _barUserControlFactory;
    private ObservableCollection<IBarGraphViewModel>? _landaraBarUserControlViewModels;
    private List<BarGraphEntry>? _barItems;

    public LandaraBarsViewModel(IViewModelFactory barUserControlFactory)
    {
        this._barUserControlFactory = barUserControlFactory;
    }

    public void Update(List<BarGraphEntry> barItems)
    {
        // Copying keeps later changes to the caller's list out of BarItems.
        var items = new List<BarGraphEntry>();
        items.AddRange(barItems);
        BarItems = items;
    }

    public ObservableCollection<IBarGraphViewModel>? LandaraBarUserControlViewModels
    {
        get => _landaraBarUserControlViewModels;
        set => SetReference(ref _landaraBarUserControlViewModels, value, null, nameof(LandaraBarUserControlViewModels));
    }

    public List<BarGraphEntry>? BarItems
    {
        get => _barItems;
        set
        {
            _barItems = value;
            CreateViewModels();
        }
    }
    
    private void CreateViewModels()
    {
        UiDispatcher.RunOnUiThread(() =>
        {
            var viewModels = new List<IBarGraphViewModel>();
            // On null or empty input the previous collection stays in place rather than being
            // cleared.
            if (BarItems is null || BarItems.Count == 0)
            {
                return;
            }

            // Every bar gets the same maximum: values 3, 5 and 12 give 12 for all three factory
            // calls.
            int maxItems = BarItems.Max(item => item.Value);
            foreach (BarGraphEntry barItem in BarItems)
            {
                viewModels.Add(_barUserControlFactory.CreateBarItemViewModel(barItem, maxItems));
            }

            // Assigning a new collection in one step raises a single change notification instead
            // of one per item.
            LandaraBarUserControlViewModels = new ObservableCollection<IBarGraphViewModel>(viewModels);
        });
    }
}
