/// <summary>
/// Bindable GPU picker with an observable collection of selectable cards, labels, and an error
/// state. SetSelectedGpus takes a list of integers.
/// </summary>
public interface IGpuSelectViewModel : System.ComponentModel.INotifyPropertyChanged
{
    System.Collections.ObjectModel.ObservableCollection<SelectableItem> GraphicCards { get; set; }
    string GpuSelectTitle { get; }
    
    string GpuTitle { get; }
    
    string GpuToolTip { get; }
    
    string Error { get; }
    
    bool HasError { get; }
    
    void SetSelectedGpus(System.Collections.Generic.List<int> p0);
}
