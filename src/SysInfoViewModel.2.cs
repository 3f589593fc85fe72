using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GarteVio;
using GarteVio.Providers;
using GarteVio.Providers.Icons;
using GarteVio.Services;
using GarteVio.Services.Monitoring;
using GarteVio.ViewModels.Tests;
using GarteVio.ViewModels.User;

/// <summary>
/// Backs the system information page: one list of hardware rows per category, with the selected
/// category chosen through four mutually exclusive flags.
/// </summary>
public sealed class SysInfoViewModel : NotifyPropertyChangedBase, ISysInfoPageViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer _localizationService;
    private readonly ObservableCollection<IHwInfoComponentViewModel> _cpudSysInfoTableUserControlViewModels;
    private readonly ObservableCollection<IHwInfoComponentViewModel> _gpuSysInfoTableUserControlViewModels;
    private readonly ObservableCollection<IHwInfoComponentViewModel> _motherboardSysInfoTableUserControlViewModels;
    private readonly ObservableCollection<IHwInfoComponentViewModel> _memorySysInfoTableUserControlViewModels;
    private readonly ISysInfoOverviewViewModel _sysInfoOverviewUserControlViewModel;
    private SysInfoEnum _selectedSysInfo;
    private int _selectedIndex;

    public SysInfoViewModel(IRepositoryFactory repositoryFactory, IViewModelFactory viewModelFactory, ILocalizer localizationService, ISysInfoOverviewViewModel sysInfoOverviewUserControlViewModel)
    {
        _cpudSysInfoTableUserControlViewModels = new ObservableCollection<IHwInfoComponentViewModel>();
        _gpuSysInfoTableUserControlViewModels = new ObservableCollection<IHwInfoComponentViewModel>();
        _motherboardSysInfoTableUserControlViewModels = new ObservableCollection<IHwInfoComponentViewModel>();
        _memorySysInfoTableUserControlViewModels = new ObservableCollection<IHwInfoComponentViewModel>();

        // Lists are filled once here; hardware appearing later is not reflected until a new
        // instance is built.
        foreach (var cpu in repositoryFactory.GetSystemInfoProvider().GetCpus())
        {
            _cpudSysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconViewModel(LandaraPackIconKind.Cpu, cpu.GetHardwareComponent()));
        }
        foreach (var gpu in repositoryFactory.GetScheduleRepository().GetGpus())
        {
            _gpuSysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconViewModel(LandaraPackIconKind.Gpu, gpu.GetHardwareComponent()));
        }

        // Motherboard has a single row; memory has a summary row first, followed by one row per
        // child slot.
        _motherboardSysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconViewModel(LandaraPackIconKind.Motherboard, repositoryFactory.GetSettingsRepository().HwInfo));
        _memorySysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconViewModel(LandaraPackIconKind.Memory, repositoryFactory.GetLicenseRepository().GetComponent()));
        // The component is fetched again here, so the child rows come from a second call rather
        // than the instance used for the summary row.
        foreach (var ramMemorySlot in repositoryFactory.GetLicenseRepository().GetComponent().GetChildren())
        {
            _memorySysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconViewModel(LandaraPackIconKind.Memory, ramMemorySlot));
        }

        _localizationService = localizationService;
        _sysInfoOverviewUserControlViewModel = sysInfoOverviewUserControlViewModel;
        // Subscribing ties this view model's lifetime to the localizer, as no unsubscribe is
        // shown.
        _localizationService.PropertyChanged += OnLocalizationServicePropertyChanged;
    }

    public ObservableCollection<IHwInfoComponentViewModel> CpuSysInfoTableUserControlViewModels => _cpudSysInfoTableUserControlViewModels;

    public ObservableCollection<IHwInfoComponentViewModel> GpuSysInfoTableUserControlViewModels => _gpuSysInfoTableUserControlViewModels;

    public ObservableCollection<IHwInfoComponentViewModel> MotherboardSysInfoTableUserControlViewModels => _motherboardSysInfoTableUserControlViewModels;

    public ObservableCollection<IHwInfoComponentViewModel> MemorySysInfoTableUserControlViewModels => _memorySysInfoTableUserControlViewModels;
    public ISysInfoOverviewViewModel SysInfoOverviewUserControlViewModel => _sysInfoOverviewUserControlViewModel;

    public int SelectedIndex
    {
        get => _selectedIndex;
        set => SetStruct(ref _selectedIndex, value, null, nameof(SelectedIndex));
    }

    /// <summary>
    /// The default branch is reachable only if _selectedSysInfo holds a value outside the four enum
    /// members.
    /// </summary>
    public ObservableCollection<IHwInfoComponentViewModel> SelectedSysInfoTableUserControlViewModels
    {
        get
        {
            // _selectedSysInfo starts at its default, Cpu, so the CPU list is shown until another
            // flag is set.
            switch (_selectedSysInfo)
            {
                case SysInfoEnum.Cpu:
                    return _cpudSysInfoTableUserControlViewModels;
                case SysInfoEnum.Gpu:
                    return _gpuSysInfoTableUserControlViewModels;
                case SysInfoEnum.Motherboard:
                    return _motherboardSysInfoTableUserControlViewModels;
                case SysInfoEnum.Memory:
                    return _memorySysInfoTableUserControlViewModels;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public string Title => _localizationService[nameof(Title)];
    public string Overview => _localizationService[nameof(Overview)];

    public bool IsCpuSelected
    {
        get => _selectedSysInfo == SysInfoEnum.Cpu;
        set
        {
            // Setting a flag to false is ignored: deselection happens only by selecting another
            // category, so exactly one flag stays true.
            if (value == false)
            {
                return;
            }

            // All four flags and the selected list are raised together, as changing the category
            // flips two flags and swaps the list.
            SetStruct(ref _selectedSysInfo, SysInfoEnum.Cpu, new[] { nameof(IsCpuSelected), nameof(IsGpuSelected), nameof(IsMotherboardSelected), nameof(IsMemorySelected), nameof(SelectedSysInfoTableUserControlViewModels) }, nameof(IsCpuSelected));
        }
    }

    public bool IsGpuSelected
    {
        get => _selectedSysInfo == SysInfoEnum.Gpu;
        set
        {
            if (value == false)
            {
                return;
            }

            SetStruct(ref _selectedSysInfo, SysInfoEnum.Gpu, new[] { nameof(IsCpuSelected), nameof(IsGpuSelected), nameof(IsMotherboardSelected), nameof(IsMemorySelected), nameof(SelectedSysInfoTableUserControlViewModels) }, nameof(IsGpuSelected));
        }
    }

    public bool IsMotherboardSelected
    {
        get => _selectedSysInfo == SysInfoEnum.Motherboard;
        set
        {
            if (value == false)
            {
                return;
            }

            SetStruct(ref _selectedSysInfo, SysInfoEnum.Motherboard, new[] { nameof(IsCpuSelected), nameof(IsGpuSelected), nameof(IsMotherboardSelected), nameof(IsMemorySelected), nameof(SelectedSysInfoTableUserControlViewModels) }, nameof(IsMotherboardSelected));
        }
    }

    public bool IsMemorySelected
    {
        get => _selectedSysInfo == SysInfoEnum.Memory;
        set
        {
            if (value == false)
            {
                return;
            }

            SetStruct(ref _selectedSysInfo, SysInfoEnum.Memory, new[] { nameof(IsCpuSelected), nameof(IsGpuSelected), nameof(IsMotherboardSelected), nameof(IsMemorySelected), nameof(SelectedSysInfoTableUserControlViewModels) }, nameof(IsMemorySelected));
        }
    }

    public string CpuLabel => _localizationService[nameof(CpuLabel)];
    public string MotherboardLabel => _localizationService[nameof(MotherboardLabel)];
    public string MemoryLabel => _localizationService[nameof(MemoryLabel)];
    public string GpuLabel => _localizationService[nameof(GpuLabel)];

    private void OnLocalizationServicePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name asks bindings to refresh every property, so all localized labels
        // update after a language change.
        RaisePropertyChanged2(string.Empty);
    }

    private enum SysInfoEnum
    {
        Cpu,
        Gpu,
        Motherboard,
        Memory
    }
}
