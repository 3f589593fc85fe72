/*
 * Bindable state for the system info page: a title, one tab flag and label per component kind
 * (CPU, GPU, motherboard, memory), a collection of table view models per kind, the selected tab
 * index, an overview, and a separate collection for the currently selected tables.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

#pragma warning disable 1591

public interface ISysInfoPageViewModel : INotifyPropertyChanged {
    string Title { get; }
    /// <summary>
    /// ObservableCollection raises change notifications, so the view follows when tables are added
    /// or removed.
    /// </summary>
    ObservableCollection<IHwInfoComponentViewModel> SelectedSysInfoTableUserControlViewModels { get; }

    #region tab bool

    bool IsCpuSelected { get; set; }
    bool IsGpuSelected { get; set; }
    bool IsMotherboardSelected { get; set; }
    bool IsMemorySelected { get; set; }

    #endregion

    string CpuLabel { get; }
    string MotherboardLabel { get; }
    string MemoryLabel { get; }
    string GpuLabel { get; }
    ObservableCollection<IHwInfoComponentViewModel> CpuSysInfoTableUserControlViewModels { get; }
    ObservableCollection<IHwInfoComponentViewModel> GpuSysInfoTableUserControlViewModels { get; }
    ObservableCollection<IHwInfoComponentViewModel> MotherboardSysInfoTableUserControlViewModels { get; }
    ObservableCollection<IHwInfoComponentViewModel> MemorySysInfoTableUserControlViewModels { get; }
    int SelectedIndex { get; set; }
    string Overview { get; }
    ISysInfoOverviewViewModel SysInfoOverviewUserControlViewModel { get; }
}
