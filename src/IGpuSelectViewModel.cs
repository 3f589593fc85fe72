/*
 * Bindable graphics card selection with a settable collection of selectable cards, title and
 * tooltip labels, and error state. LoadSelection takes a list of selected indexes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

public interface IGpuSelectViewModel : INotifyPropertyChanged
{
    ObservableCollection<SelectableItem> GraphicCards { get; set; }

    string GpuSelectTitle { get; }

    string GpuTitle { get; }

    string GpuToolTip { get; }

    string Error { get; }

    bool HasError { get; }

    void LoadSelection(List<int> selectedIndexes);
}
