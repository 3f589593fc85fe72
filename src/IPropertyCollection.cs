/// <summary>
/// Exposes an observable collection of display items for binding.
/// </summary>
public interface IPropertyCollection : System.ComponentModel.INotifyPropertyChanged
{
    System.Collections.ObjectModel.ObservableCollection<IDisplayItem> Properties { get; }
    
}
