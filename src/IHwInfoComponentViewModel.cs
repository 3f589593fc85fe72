/// <summary>
/// Bindable view of one hardware component. SetIconKind sets its icon together with the component,
/// and it exposes a full property list, a collection view of sensors, column labels, and a flags
/// sub-view-model. The flags view is opened by a command, and its button's visibility is exposed
/// separately.
/// </summary>
public interface IHwInfoComponentViewModel : System.ComponentModel.INotifyPropertyChanged
{
    void SetIconKind(GarteVio.Providers.Icons.LandaraPackIconKind p0, HardwareComponent p1);
    
    System.Collections.Generic.List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentProperty> AllProperties { get; }
    
    
    System.ComponentModel.ICollectionView SensorsCollectionView { get; }
    
    string NameLabel { get; }
    
    string ValueLabel { get; }
    GarteVio.Providers.Icons.LandaraPackIconKind LandaraPackIconKind { get; }
    
    string ComponentName { get; }
    System.Windows.Input.ICommand OpenFlagsCommand { get; }
    
    System.Windows.Visibility FlagButtonVisibility { get; }
    IFlagsViewModel ComponentFlagsUserControlViewModel { get; }
}
