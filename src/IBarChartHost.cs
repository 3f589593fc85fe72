/*
 * Contract for a change-notifying host that keeps bar chart items both as a raw BarGraphItem list
 * and as observable item view models.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

public interface IBarChartHost : INotifyPropertyChanged
{
    ObservableCollection<IBarGraphItemViewModel> LandaraBarUserControlViewModels { get; set; }

    List<BarGraphItem> BarItems { get; set; }

    void SetBarItems(List<BarGraphItem> items);
}
