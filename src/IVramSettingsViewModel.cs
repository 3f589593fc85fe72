/*
 * Bindable VRAM test settings in which the memory amount is set as a percent (int) or in megabytes
 * (string). IsMemoryInMiB and MemUnit are settable unit fields. A graphics card combo box with a
 * settable selection, plus labels, tooltips and the whole Config, complete it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

using GarteVio.Data.Tests.Vram;
using GarteVio.Interfaces.Models.Tests.Vram;

public interface IVramSettingsViewModel : IConfigurable, INotifyPropertyChanged
{
    VramConfig Config { get; set; }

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

    ObservableCollection<IKeyValueItem> GraphicCardComboBoxItems { get; }

    IKeyValueItem SelectedGraphicCard { get; set; }

    bool IsMemoryInMiB { get; set; }

    VramMemUnit MemUnit { get; set; }
}
