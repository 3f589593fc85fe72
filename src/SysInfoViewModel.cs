/*
 * Builds the system information page's four hardware lists once, at construction, by turning CPU,
 * GPU, motherboard and memory nodes from the test context into icon item view models. Four
 * radio-style boolean properties are views of one private enum field, and the displayed collection
 * is picked from that field, so a selection change notifies all four flags together with the
 * displayed collection. Labels and titles are re-read from the localization service on each
 * access, and a language change raises a blanket notification so they refresh.
 */
using GarteVio.Providers.Icons;
using GarteVio.Translation;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

public sealed class SysInfoViewModel : ViewModelBase, INotifyPropertyChanged, ISysInfoViewModel
{
    /// <summary>
    /// Holds the localization service passed in; every text property indexes it with a translation
    /// constant.
    /// </summary>
    private readonly ILocalizationService configuration;
    private readonly ObservableCollection<IComponentViewModel> cpuSysInfoTableUserControlViewModels;
    private readonly ObservableCollection<IComponentViewModel> gpuSysInfoTableUserControlViewModels;
    private readonly ObservableCollection<IComponentViewModel> motherboardSysInfoTableUserControlViewModels;
    private readonly ObservableCollection<IComponentViewModel> memorySysInfoTableUserControlViewModels;
    private readonly IComponentOverviewViewModel sysInfoOverviewUserControlViewModel;
    /// <summary>
    /// Starts as Cpu, the enum's first member, so the CPU list is shown and IsCpuSelected is true
    /// before any user choice.
    /// </summary>
    private SysInfoEnum selectedSysInfo;
    /// <summary>
    /// Kept apart from selectedSysInfo: changing it raises its own notification but does not change
    /// which list is shown.
    /// </summary>
    private int selectedIndex;

    public SysInfoViewModel(ITestContext testContext, IViewModelFactory viewModelFactory, ILocalizationService localizationService, IComponentOverviewViewModel componentOverviewViewModel)
    {
        cpuSysInfoTableUserControlViewModels = new ObservableCollection<IComponentViewModel>();
        gpuSysInfoTableUserControlViewModels = new ObservableCollection<IComponentViewModel>();
        motherboardSysInfoTableUserControlViewModels = new ObservableCollection<IComponentViewModel>();
        memorySysInfoTableUserControlViewModels = new ObservableCollection<IComponentViewModel>();

        // CPUs come from the test options and GPUs from the monitoring source, one entry each; an
        // empty source leaves the matching list empty.
        foreach (ICpuInfo cpu in testContext.GetTestOptions().GetCpus())
        {
            cpuSysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconItem(LandaraPackIconKind.Cpu, cpu.GetNode()));
        }

        foreach (ITestItem gpu in testContext.GetMonitoringSource().GetGpus())
        {
            gpuSysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconItem(LandaraPackIconKind.Gpu, gpu.GetNode()));
        }

        // The motherboard list holds exactly one entry, built from the hardware info node.
        motherboardSysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconItem(LandaraPackIconKind.Motherboard, testContext.GetHardwareInfo().GetNode()));

        // The memory list starts with an entry for the schedule info node itself, followed by one
        // per child node, so two modules give three entries.
        memorySysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconItem(LandaraPackIconKind.Memory, testContext.GetScheduleInfo().GetNode()));
        foreach (HwInfoTreeNode memoryModule in testContext.GetScheduleInfo().GetNode().GetChildren())
        {
            memorySysInfoTableUserControlViewModels.Add(viewModelFactory.CreateIconItem(LandaraPackIconKind.Memory, memoryModule));
        }

        configuration = localizationService;
        this.sysInfoOverviewUserControlViewModel = componentOverviewViewModel;

        // An empty property name tells bindings every property changed, so all labels, titles and
        // lists are read again after a language switch.
        this.configuration.PropertyChanged += (_, _) =>
        {
            OnPropertyChanged(string.Empty);
        };
    }

    public ObservableCollection<IComponentViewModel> CpuSysInfoTableUserControlViewModels => cpuSysInfoTableUserControlViewModels;

    public ObservableCollection<IComponentViewModel> GpuSysInfoTableUserControlViewModels => gpuSysInfoTableUserControlViewModels;

    public ObservableCollection<IComponentViewModel> MotherboardSysInfoTableUserControlViewModels => motherboardSysInfoTableUserControlViewModels;

    public ObservableCollection<IComponentViewModel> MemorySysInfoTableUserControlViewModels => memorySysInfoTableUserControlViewModels;

    public IComponentOverviewViewModel SysInfoOverviewUserControlViewModel => sysInfoOverviewUserControlViewModel;

    public int SelectedIndex
    {
        get => selectedIndex;
        set => SetField(ref selectedIndex, value);
    }

    /// <summary>
    /// The discard arm throws only for a value outside the four members, which the selection
    /// setters never assign.
    /// </summary>
    public ObservableCollection<IComponentViewModel> SelectedSysInfoTableUserControlViewModels => selectedSysInfo switch
    {
        SysInfoEnum.Cpu => cpuSysInfoTableUserControlViewModels,
        SysInfoEnum.Gpu => gpuSysInfoTableUserControlViewModels,
        SysInfoEnum.Motherboard => motherboardSysInfoTableUserControlViewModels,
        SysInfoEnum.Memory => memorySysInfoTableUserControlViewModels,
        _ => throw new ArgumentOutOfRangeException()
    };

    public string Title => configuration[TranslationConstants.SysInfoTitle];

    public string Overview => configuration[TranslationConstants.SysInfoOverview];

    public bool IsCpuSelected
    {
        get => selectedSysInfo == SysInfoEnum.Cpu;
        set
        {
            // A false value is ignored, so when a radio button unchecks because another was
            // checked the selection is not cleared or overwritten; only the control being turned
            // on sets the field.
            if (!value)
            {
                return;
            }

            // All four flags and the displayed collection are named because one field backs them
            // all; notifying only IsCpuSelected would leave the previous button checked and the
            // previous list on screen.
            SetField(ref selectedSysInfo, SysInfoEnum.Cpu, new[]
            {
                nameof(IsCpuSelected),
                nameof(IsGpuSelected),
                nameof(IsMotherboardSelected),
                nameof(IsMemorySelected),
                nameof(SelectedSysInfoTableUserControlViewModels)
            });
        }
    }

    public bool IsGpuSelected
    {
        get => selectedSysInfo == SysInfoEnum.Gpu;
        set
        {
            if (!value)
            {
                return;
            }

            // Same pattern as IsCpuSelected, here selecting the GPU list.
            SetField(ref selectedSysInfo, SysInfoEnum.Gpu, new[]
            {
                nameof(IsCpuSelected),
                nameof(IsGpuSelected),
                nameof(IsMotherboardSelected),
                nameof(IsMemorySelected),
                nameof(SelectedSysInfoTableUserControlViewModels)
            });
        }
    }

    public bool IsMotherboardSelected
    {
        get => selectedSysInfo == SysInfoEnum.Motherboard;
        set
        {
            if (!value)
            {
                return;
            }

            SetField(ref selectedSysInfo, SysInfoEnum.Motherboard, new[]
            {
                nameof(IsCpuSelected),
                nameof(IsGpuSelected),
                nameof(IsMotherboardSelected),
                nameof(IsMemorySelected),
                nameof(SelectedSysInfoTableUserControlViewModels)
            });
        }
    }

    public bool IsMemorySelected
    {
        get => selectedSysInfo == SysInfoEnum.Memory;
        set
        {
            if (!value)
            {
                return;
            }

            SetField(ref selectedSysInfo, SysInfoEnum.Memory, new[]
            {
                nameof(IsCpuSelected),
                nameof(IsGpuSelected),
                nameof(IsMotherboardSelected),
                nameof(IsMemorySelected),
                nameof(SelectedSysInfoTableUserControlViewModels)
            });
        }
    }

    /// <summary>
    /// Button captions, translated on each read and refreshed by the language-change notification
    /// set up in the constructor.
    /// </summary>
    public string CpuLabel => configuration[TranslationConstants.HardwareCpu];

    public string MotherboardLabel => configuration[TranslationConstants.HardwareMotherboard];

    public string MemoryLabel => configuration[TranslationConstants.HardwareMemory];

    public string GpuLabel => configuration[TranslationConstants.HardwareGpu];

    private enum SysInfoEnum
    {
        Cpu,
        Gpu,
        Motherboard,
        Memory
    }
}
