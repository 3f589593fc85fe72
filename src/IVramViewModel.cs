/// <summary>
/// Bindable VRAM test settings backed by a VramConfig. A graphics card is chosen from a combo list.
/// The memory amount can be given as an integer percent or as a settable megabyte string, and
/// IsMemoryInMiB and MemUnit both describe its unit.
/// </summary>
public interface IVramViewModel : IConfigurable, System.ComponentModel.INotifyPropertyChanged
{
    GarteVio.Data.Tests.Vram.VramConfig Config { get; set; }
    string MemoryPercentLabel { get; }
    string MemoryPercentToolTip { get; }
    string MemoryMb { get; set; }
    
    int MemoryPercent { get; set; }
    
    
    
    string MemoryMbLabel { get; }
    
    string MemoryMbToolTip { get; }
    
    string GraphicCardTitle { get; }
    
    string GraphicCardToolTip { get; }
    
    string MemoryTitle { get; }
    
    string MemoryToolTip { get; }
    ISettingItem SelectedGraphicCard { get; set; }
    System.Collections.ObjectModel.ObservableCollection<ISettingItem> GraphicCardComboBoxItems { get; }
    bool IsMemoryInMiB { get; set; }
    GarteVio.Interfaces.Models.Tests.Vram.VramMemUnit MemUnit { get; set; }
}
