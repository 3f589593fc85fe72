/*
 * Bindable bar chart contract holding bar entries and their child view models; Update takes a
 * replacement entry list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

public interface IBarChartViewModel : INotifyPropertyChanged
{
    ObservableCollection<IBarGraphViewModel> LandaraBarUserControlViewModels { get; set; }

    List<BarGraphEntry> BarItems { get; set; }

    void Update(List<BarGraphEntry> barItems);
}
