/*
 * Builds the tabs of a usage card from a flat sensor list and tracks which tab is selected.
 * Setting Sensors rebuilds the tabs in SetSource: a system tab for physical and virtual memory, a
 * CPU tab when per-core usage sensors exist, then one tab per GPU device name. The tab whose title
 * matches the stored SelectedComponentUsage setting is then selected, or else the first tab.
 * Selecting a tab writes its title to that setting, and a change to that setting reselects the
 * matching tab. Only the selected tab's usage view model has DoUpdate set.
 */
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using GarteVio.Providers.Icons;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

public sealed class CpuUsageCardViewModel : NotifyPropertyChangedBase, ISensorCardViewModel
{
    private readonly ILocalizer _localisation;
    private readonly SettingsProvider _settings;
    private readonly IViewModelFactory _factory;
    private readonly ICpuCoreUsageViewModel _cpuCoreData;

    private ITabItemViewModel _selectedUserControlViewModel;
    private List<ISensorItem> _sensors;
    private ObservableCollection<ITabItemViewModel> _tabItems;
    private ICommand _testCommand;

    public CpuUsageCardViewModel(IViewModelFactory factory, ILocalizer localisation, SettingsProvider settings, ICpuCoreUsageViewModel cpuCoreData)
    {
        _factory = factory;
        _localisation = localisation;
        _settings = settings;
        _cpuCoreData = cpuCoreData;

        // Any localizer change is re-raised with an empty name, which means all properties, so
        // CardTitle refreshes.
        _localisation.PropertyChanged += NotifyPropertyChanged;
        // Selects the second tab; it throws if TabItems holds fewer than two items.
        TestCommand = new RelayCommand(delegate(object o)
        {
            SelectedTabItemUserControlViewModel = TabItems[1];
        });

        _settings.GetSettings().PropertyChanged += CpuUsageCardViewModel_PropertyChanged;
    }

    public ObservableCollection<ITabItemViewModel> TabItems
    {
        get => _tabItems;
        private set => _tabItems = value;
    }

    public ICpuCoreUsageViewModel CpuCoreUsageUserControlViewModel => _cpuCoreData;

    public List<ISensorItem> Sensors
    {
        get => _sensors;

        set
        {
            // When SetReference reports no change, the tabs are not rebuilt.
            if (!SetReference(ref _sensors, value, null, nameof(Sensors)))
            {
                return;
            }

            SetSource();
        }
    }

    public ITabItemViewModel SelectedTabItemUserControlViewModel
    {
        get => _selectedUserControlViewModel;

        set
        {
            if (!SetReference(ref _selectedUserControlViewModel, value, null, nameof(SelectedTabItemUserControlViewModel)))
            {
                return;
            }

            _selectedUserControlViewModel = value;
            // A null selection, as from an empty tab list, leaves the DoUpdate flags and the
            // stored setting untouched.
            if (value == null)
            {
                return;
            }

            UpdateSelectedDataGrid();

            // If the settings object raises PropertyChanged here, the handler finds this same tab
            // and the setter stops at its reference check, so no loop follows.
            _settings.GetSettings().SelectedComponentUsage = value.Title;
        }
    }

    /// <summary>
    /// Clears DoUpdate on every tab, then sets it on the selected one, so only that tab keeps
    /// refreshing. The setter guarantees the selection is non-null before this runs.
    /// </summary>
    private void UpdateSelectedDataGrid()
    {
        foreach (ITabItemViewModel tabItem in this.TabItems)
        {
            tabItem.UsageUserControlViewModel.DoUpdate = false;
        }

        _selectedUserControlViewModel.UsageUserControlViewModel.DoUpdate = true;
    }

    public string CardTitle => _localisation[UiLocalisation.ComponentUsage];

    public ICommand TestCommand
    {
        get => _testCommand;
        set => _testCommand = value;
    }

    private void SetSource()
    {
        ObservableCollection<ITabItemViewModel> tabItems = new ObservableCollection<ITabItemViewModel>();

        DeviceUsageInfo generalInformation = GetGeneralSystemInformation();
        if (generalInformation != null)
        {
            IUsageGraphsViewModel generalSystemDataViewModel = _factory.CreateSystemInfoViewModel(generalInformation);
            tabItems.Add(_factory.CreateItemViewModel(LandaraPackIconKind.System, generalSystemDataViewModel));
        }

        List<ISensorItem> systemsensors = GetCpuCoreUsageSensors();

        if (systemsensors.Count > 0)
        {
            // The CPU tab reuses the injected core-usage view model, overwriting its sensor list
            // on each rebuild.
            _cpuCoreData.CpuCoreUsageSensors = systemsensors;
            tabItems.Add(_factory.CreateItemViewModel(LandaraPackIconKind.Cpu, _cpuCoreData));
        }

        List<DeviceUsageInfo> multipleSensors = GetMultipleUsageSensors();
        foreach (DeviceUsageInfo m in multipleSensors)
        {
            IUsageGraphsViewModel chartDataViewModel = _factory.CreateSystemInfoViewModel(m);
            ISensorItem icon = m.GetSelectedDevice() ?? m.GetDefaultDevice();

            // A GPU group with neither a core sensor nor a memory sensor gets no tab.
            if (icon != null)
            {
                tabItems.Add(_factory.CreateItemViewModel(GetIconKind(icon), chartDataViewModel));
            }
        }

        SetReference(ref _tabItems, tabItems, null, nameof(TabItems));

        // The stored title restores the last chosen tab across rebuilds. With no match the first
        // tab is chosen, and with no tabs at all the selection is null.
        ITabItemViewModel selectedItem = _tabItems.FirstOrDefault(t => t.Title == _settings.GetSettings().SelectedComponentUsage);
        SelectedTabItemUserControlViewModel = selectedItem ?? _tabItems.FirstOrDefault();
    }

    private DeviceUsageInfo GetGeneralSystemInformation()
    {
        ISensorItem info = Sensors.FirstOrDefault(x => x.UsageClass == AppConstants.PhysicalMemKeyword);
        ISensorItem virtualMemory = Sensors.FirstOrDefault(x => x.UsageClass == AppConstants.VirtualMemKeyword);
        if (info == null && virtualMemory == null)
        {
            return null;
        }

        DeviceUsageInfo vm = _factory.CreateDeviceUsageInfo();

        vm.DeviceName = AppConstants.SystemName;
        // The system tab holds physical memory as the selected device and virtual memory as the
        // default; one of the two may be null.
        vm.SetSelectedDevice(info);
        vm.SetDefaultDevice(virtualMemory);

        return vm;
    }

    private List<ISensorItem> GetCpuCoreUsageSensors()
    {
        // Preferred set: CPU usage sensors read per core thread, excluding names whose upper-case
        // form contains the package marker.
        List<ISensorItem> result = Sensors.Where(
            a => a.SensorClass == SensorClass.Usage
            && a.DeviceType == DeviceType.Cpu
            && a.ReadingLocation == ReadingLocationEnum.CoreThread
            && !a.Name.ToUpper().Contains(AppConstants.PackageSpecified)).ToList();

        if (ListHelper.HasItems(result))
        {
            return result;
        }

        // Fallback: CPU usage sensors whose names start with one of three core prefixes and end
        // with the usage suffix. An empty result means no CPU tab is added.
        return Sensors.Where(a => a.SensorClass == SensorClass.Usage && a.DeviceType == DeviceType.Cpu &&
            (a.Name.ToUpperInvariant().StartsWith(AppConstants.CpuCore) || a.Name.ToUpperInvariant().StartsWith(AppConstants.CpuCoreIa) || a.Name.ToUpperInvariant().StartsWith(AppConstants.CpuCores)) &&
            a.Name.ToUpper().EndsWith(AppConstants.UsageSensorSuffix)).ToList();
    }

    private List<DeviceUsageInfo> GetMultipleUsageSensors()
    {
        List<DeviceUsageInfo> result = new List<DeviceUsageInfo>();

        // && binds tighter than ||, so a sensor joins on the GPU or Vulkan UsageClass alone, or as
        // a GPU usage sensor.
        List<ISensorItem> gpuSensors =
            Sensors.FindAll(a =>
                a.UsageClass == AppConstants.GpuKeyword ||
                a.UsageClass == AppConstants.VulkanKeyword ||
                a.DeviceType == DeviceType.Gpu && a.SensorClass == SensorClass.Usage);

        IEnumerable<IGrouping<string, ISensorItem>> groupedGpus = gpuSensors.GroupBy(a => a.DeviceName);

        foreach (IGrouping<string, ISensorItem> groupedGpu in groupedGpus)
        {
            DeviceUsageInfo model = _factory.CreateDeviceUsageInfo();
            model.SetSelectedDevice(groupedGpu.FirstOrDefault(a => a.ReadingLocation == ReadingLocationEnum.GpuCore));
            model.SetDefaultDevice(groupedGpu.FirstOrDefault(a => a.ReadingLocation == ReadingLocationEnum.Memory || a.ReadingLocation == ReadingLocationEnum.GpuMem));

            // The device name comes from the core sensor, then the memory sensor, and otherwise
            // falls back to the generic graphics card name.
            if (model.GetSelectedDevice() != null)
            {
                model.DeviceName = model.GetSelectedDevice().DeviceName;
            }
            else if (model.GetDefaultDevice() != null)
            {
                model.DeviceName = model.GetDefaultDevice().DeviceName;
            }
            else
            {
                model.DeviceName = AppConstants.GraphicsCard;
            }

            result.Add(model);
        }

        return result;
    }

    private void CpuUsageCardViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName != nameof(BaseSettings.SelectedComponentUsage))
        {
            return;
        }

        if (TabItems == null || !TabItems.Any())
        {
            return;
        }

        // An unknown title keeps the current selection.
        SelectedTabItemUserControlViewModel = TabItems.FirstOrDefault(x => x.Title == _settings.GetSettings().SelectedComponentUsage) ?? SelectedTabItemUserControlViewModel;
    }

    private LandaraPackIconKind GetIconKind(ISensorItem sensor)
    {
        // Only CPU devices map to the System icon. All others, including non-GPU sensors matched
        // by UsageClass, get the Gpu icon.
        if (sensor.DeviceType == DeviceType.Cpu)
        {
            return LandaraPackIconKind.System;
        }

        return LandaraPackIconKind.Gpu;
    }

    private void NotifyPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
