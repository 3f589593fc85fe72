/*
 * Backs the system information screen. It groups view models for CPU, GPU, motherboard and memory
 * tables and shows one group at a time. The constructor fills the four groups once from the system
 * info: one per CPU, one per GPU, one motherboard entry, and memory as a summary followed by one
 * entry per SPD. The four IsXSelected properties act like a radio group over one shared field.
 * Setting any of them to true switches the field and re-announces all four flags plus the selected
 * collection, so the view swaps tables. Localized labels refresh through an all-properties
 * notification when the localizer changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Shell;
using GarteVio.Models.SysInfo;
using SelneVel.ViewModelFactories;
using SelneVel.ViewModels.Base;
using SelneVel.Properties;
using GarteVio.Providers.Languages;
using GarteVio.Models;
using GarteVio.Misc;

namespace SelneVel.ViewModels.SysInfo
{
    public partial class SysInfoUserControlViewModel : SysInfoViewModelBase, INotifyPropertyChanged
    {
        private readonly ILocalizer _translator;
        private readonly ObservableCollection<ObservableViewModelBase> _cpuSysInfoTableUserControlViewModels;
        private readonly ObservableCollection<ObservableViewModelBase> _gpuSysInfoTableUserControlViewModels;
        private readonly ObservableCollection<ObservableViewModelBase> _motherboardSysInfoTableUserControlViewModels;
        private readonly ObservableCollection<ObservableViewModelBase> _memorySysInfoTableUserControlViewModels;
        /// <summary>
        /// The single source of truth for the four IsXSelected flags and for
        /// SelectedSysInfoTableUserControlViewModels.
        /// </summary>
        private SysInfoCategory _selectedSysInfo;
        /// <summary>
        /// Stored and announced only; nothing else here reads it.
        /// </summary>
        private int _selectedIndex;

        public SysInfoUserControlViewModel(SysInfo2 sysInfo, ComponentViewModelFactory viewModelFactory, ILocalizer translator, 
            SysInfoOverviewViewModel sysInfoOverviewUserControlViewModel)
        {
            _cpuSysInfoTableUserControlViewModels = new ObservableCollection<ObservableViewModelBase>();
            _gpuSysInfoTableUserControlViewModels = new ObservableCollection<ObservableViewModelBase>();
            _motherboardSysInfoTableUserControlViewModels = new ObservableCollection<ObservableViewModelBase>();
            _memorySysInfoTableUserControlViewModels = new ObservableCollection<ObservableViewModelBase>();

            foreach (var cpuInfo in sysInfo.CpuInfos.GetSysInfos())
            {
                _cpuSysInfoTableUserControlViewModels.Add(viewModelFactory.Create(SysInfoClass.Cpu, cpuInfo.GetSysInfoData()));
            }

            foreach (var gpuInfo in sysInfo.GpuInfos.GetSysInfos())
            {
                _gpuSysInfoTableUserControlViewModels.Add(viewModelFactory.Create(SysInfoClass.Gpu, gpuInfo.GetSysInfoData()));
            }

            _motherboardSysInfoTableUserControlViewModels.Add(viewModelFactory.Create(SysInfoClass.Motherboard, sysInfo.MotherboardInfos.GetSysInfoData()));

            _memorySysInfoTableUserControlViewModels.Add(viewModelFactory.Create(SysInfoClass.Memory, sysInfo.MemoryInfos.GetSysInfoData()));
            // Memory gets the summary entry first, then one entry per SPD record in the order
            // GetMemorySpds returns them.
            foreach (var memorySpd in sysInfo.MemoryInfos.GetSysInfoData().GetMemorySpds())
            {
                _memorySysInfoTableUserControlViewModels.Add(viewModelFactory.Create(SysInfoClass.Memory, memorySpd));
            }

            _translator = translator;
            SysInfoOverviewUserControlViewModel = sysInfoOverviewUserControlViewModel;

            // An empty property name makes bindings re-read all localized labels after a language
            // change.
            _translator.PropertyChanged += (sender, args) => { OnPropertyChanged(string.Empty); };
        }

        public ObservableCollection<ObservableViewModelBase> CpuSysInfoTableUserControlViewModels => _cpuSysInfoTableUserControlViewModels;
        public ObservableCollection<ObservableViewModelBase> GpuSysInfoTableUserControlViewModels => _gpuSysInfoTableUserControlViewModels;
        public ObservableCollection<ObservableViewModelBase> MotherboardSysInfoTableUserControlViewModels => _motherboardSysInfoTableUserControlViewModels;
        public ObservableCollection<ObservableViewModelBase> MemorySysInfoTableUserControlViewModels => _memorySysInfoTableUserControlViewModels;
        public SysInfoOverviewViewModel SysInfoOverviewUserControlViewModel { get; }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                OnPropertyChanged(nameof(SelectedIndex));
            }
        }

        /// <summary>
        /// Reading this while _selectedSysInfo holds a category other than the four handled throws
        /// ArgumentOutOfRangeException. Before any IsXSelected setter runs, the field holds the
        /// enum's default value.
        /// </summary>
        public ObservableCollection<ObservableViewModelBase> SelectedSysInfoTableUserControlViewModels
        {
            get
            {
                switch (_selectedSysInfo)
                {
                    case SysInfoCategory.Cpu:
                        return _cpuSysInfoTableUserControlViewModels;
                    case SysInfoCategory.Gpu:
                        return _gpuSysInfoTableUserControlViewModels;
                    case SysInfoCategory.Motherboard:
                        return _motherboardSysInfoTableUserControlViewModels;
                    case SysInfoCategory.Memory:
                        return _memorySysInfoTableUserControlViewModels;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        
        public string Title => _translator[Text.SystemInformation];
        public string Overview => _translator[Text.Overview];
        /// <summary>
        /// Setting false does nothing, so unchecking one radio button never clears the selection;
        /// only checking another one moves it. Every setter raises all four flags and the selected
        /// collection, because one change flips two flags and swaps the visible tables.
        /// Notifications are raised even when the category was already selected.
        /// </summary>
        public bool IsCpuSelected
        {
            get { return _selectedSysInfo == SysInfoCategory.Cpu; }
            set
            {
                if (!value) return;
                _selectedSysInfo = SysInfoCategory.Cpu;
                OnPropertyChanged(nameof(IsCpuSelected));
                OnPropertyChanged(nameof(IsGpuSelected));
                OnPropertyChanged(nameof(IsMemorySelected));
                OnPropertyChanged(nameof(SelectedSysInfoTableUserControlViewModels));
                OnPropertyChanged(nameof(IsMotherboardSelected));
            }
        }

        public bool IsGpuSelected
        {
            get { return _selectedSysInfo == SysInfoCategory.Gpu; }
            set
            {
                if (!value) return;
                _selectedSysInfo = SysInfoCategory.Gpu;
                OnPropertyChanged(nameof(IsCpuSelected));
                OnPropertyChanged(nameof(IsGpuSelected));
                OnPropertyChanged(nameof(IsMemorySelected));
                OnPropertyChanged(nameof(SelectedSysInfoTableUserControlViewModels));
                OnPropertyChanged(nameof(IsMotherboardSelected));
            }
        }

        public bool IsMotherboardSelected
        {
            get { return _selectedSysInfo == SysInfoCategory.Motherboard; }
            set
            {
                if (!value) return;
                _selectedSysInfo = SysInfoCategory.Motherboard;
                OnPropertyChanged(nameof(IsCpuSelected));
                OnPropertyChanged(nameof(IsGpuSelected));
                OnPropertyChanged(nameof(IsMemorySelected));
                OnPropertyChanged(nameof(SelectedSysInfoTableUserControlViewModels));
                OnPropertyChanged(nameof(IsMotherboardSelected));
            }
        }

        public bool IsMemorySelected
        {
            get { return _selectedSysInfo == SysInfoCategory.Memory; }
            set
            {
                if (!value) return;
                _selectedSysInfo = SysInfoCategory.Memory;
                OnPropertyChanged(nameof(IsCpuSelected));
                OnPropertyChanged(nameof(IsGpuSelected));
                OnPropertyChanged(nameof(IsMemorySelected));
                OnPropertyChanged(nameof(SelectedSysInfoTableUserControlViewModels));
                OnPropertyChanged(nameof(IsMotherboardSelected));
            }
        }

        public string CpuLabel => _translator[Text.CPU];
        public string MotherboardLabel => _translator[Text.Motherboard];
        public string MemoryLabel => _translator[Text.Memory];
        public string GpuLabel => _translator[Text.GPU];

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A null or empty name tells WPF bindings that all properties changed.
        /// </summary>
        private void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
