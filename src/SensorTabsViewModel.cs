/*
 * Rebuilds the usage tabs each time Sensors changes. It adds a GPU tab named System, a CPU-cores
 * tab that reuses the injected square-graph host, and one tab per device group of GPU usage
 * sensors. The selected tab is remembered by title in the user setting SelectedComponentUsage.
 * Selecting a tab turns DoUpdate off on every tab's usage view model and back on for the chosen
 * one, so only that tab receives live updates. When that setting changes from elsewhere, the
 * selection moves to the tab with the same title.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using GarteVio.Providers.Icons;
using GarteVio.Providers.Settings;

public sealed class SensorTabsViewModel : ViewModelBase, IMonitoringTabViewModel2
{
	private readonly ILocalizationService localizationService;
	private readonly IViewModelFactory viewModelFactory;
	private readonly IStorageProvider settingsProvider;
	private readonly ISquareGraphHost cpuCoreUsageViewModel;
	private List<ISensor> sensors;
	private ISensorTabViewModel selectedTabItem;
	private ObservableCollection<ISensorTabViewModel> tabs;
	private ICommand testCommand;

	public SensorTabsViewModel(IViewModelFactory viewModelFactory, ILocalizationService localizationService, IStorageProvider settingsProvider, ISquareGraphHost cpuCoreUsageViewModel)
	{
		this.viewModelFactory = viewModelFactory;
		this.localizationService = localizationService;
		this.settingsProvider = settingsProvider;
		this.cpuCoreUsageViewModel = cpuCoreUsageViewModel;

		this.localizationService.PropertyChanged += (sender, e) =>
		{
			OnPropertyChanged(string.Empty);
		};

		TestCommand = new RelayCommand(TestAction);

		this.settingsProvider.Settings().PropertyChanged += (sender, e) =>
		{
			if (e.PropertyName == nameof(UserSettings.SelectedComponentUsage))
			{
				if (TabItems != null && TabItems.Any())
				{
					// Keeps the current tab when no tab has the stored title.
					SelectedTabItemUserControlViewModel = TabItems.FirstOrDefault(tab => tab.Title == this.settingsProvider.Settings().SelectedComponentUsage) ?? SelectedTabItemUserControlViewModel;
				}
			}
		};
	}

	public ObservableCollection<ISensorTabViewModel> TabItems
	{
		get => tabs;
		private set
		{
			SetValue(ref tabs, value);
		}
	}

	public ISquareGraphHost CpuCoreUsageUserControlViewModel => cpuCoreUsageViewModel;

	public List<ISensor> Sensors
	{
		get => sensors;
		set
		{
			if (!SetProperty(ref sensors, value))
			{
				return;
			}

			UpdateTabs();
		}
	}

	public ISensorTabViewModel SelectedTabItemUserControlViewModel
	{
		get => selectedTabItem;
		set
		{
			if (!SetProperty(ref selectedTabItem, value))
			{
				return;
			}

			selectedTabItem = value;
			// A null selection, for example after an empty tab list, changes no update flags and
			// leaves the stored title as it was.
			if (value == null)
			{
				return;
			}

			UpdateBinding();
			settingsProvider.Settings().SelectedComponentUsage = value.Title;
		}
	}

	private void UpdateBinding()
	{
		foreach (var vm in TabItems)
		{
			vm.UsageUserControlViewModel.DoUpdate = false;
		}

		selectedTabItem.UsageUserControlViewModel.DoUpdate = true;
	}

	public string CardTitle => localizationService["UsageOverview"];

	public ICommand TestCommand
	{
		get => testCommand;
		set { testCommand = value; }
	}

	private void UpdateTabs()
	{
		var tabItems = new ObservableCollection<ISensorTabViewModel>();

		var gpuDeviceSensors = GetGpuDeviceSensors();

		if (gpuDeviceSensors != null)
		{
			var vmGpu = viewModelFactory.CreateProfile(gpuDeviceSensors);

			// The combined GPU holder becomes the first tab, under the System icon.
			tabItems.Add(viewModelFactory.CreateIconSource(LandaraPackIconKind.System, vmGpu));
		}
		var cpuCoreSensors = GetCpuCoreSensors();

		// The CPU tab exists only when some core usage sensors were found; the host is given them
		// before it is wrapped.
		if (cpuCoreSensors.Count > 0)
		{
			cpuCoreUsageViewModel.CpuCoreUsageSensors = cpuCoreSensors;

			tabItems.Add(viewModelFactory.CreateIconSource(LandaraPackIconKind.Cpu, cpuCoreUsageViewModel));
		}

		var deviceSensors = GetDeviceSensors();

		foreach (var deviceSensor in deviceSensors)
		{
			var vm = viewModelFactory.CreateProfile(deviceSensor);

			// The tab uses the main usage sensor or, failing that, the secondary one; a device
			// with neither gets no tab.
			var sensor = deviceSensor.GetUsageMain();

			if (sensor == null)
			{
				sensor = deviceSensor.GetUsageSecondary();
			}

			if (sensor == null)
			{
				continue;
			}

			tabItems.Add(viewModelFactory.CreateIconSource(GetIconKind(sensor), vm));
		}

		TabItems = tabItems;

		var selectedTabItemById = TabItems.FirstOrDefault(tab => tab.Title == settingsProvider.Settings().SelectedComponentUsage);
		// Restores the saved tab by title, falls back to the first tab, or gives null when no tabs
		// were built.
		SelectedTabItemUserControlViewModel = selectedTabItemById ?? TabItems.FirstOrDefault();
	}

	private ISensorDeviceHolder GetGpuDeviceSensors()
	{
		// Takes only the first sensor of each GPU usage class; either may be null, and a holder is
		// built when at least one exists.
		var gpuUsageMainSensor = Sensors.FirstOrDefault(sensor => sensor.UsageClass == SensorUsageClass.GpuCoreMain);
		var gpuUsageSecondarySensor = Sensors.FirstOrDefault(sensor => sensor.UsageClass == SensorUsageClass.GpuCoreMainUsageBased);

		if (gpuUsageMainSensor == null && gpuUsageSecondarySensor == null)
		{
			return null;
		}

		var device = viewModelFactory.CreateSection();
		device.DeviceName = @"System";
		device.SetUsageMain(gpuUsageMainSensor);
		device.SetUsageSecondary(gpuUsageSecondarySensor);

		return device;
	}

	private List<ISensor> GetCpuCoreSensors()
	{
		// The first pass selects per-core or per-thread CPU usage readings, excluding any whose
		// name contains SOCKET.
		var cpuCoreSensors = Sensors.Where(
			sensor => sensor.SensorClass == SensorClass.Usage &&
			     sensor.DeviceType == DeviceType.Cpu &&
			     sensor.ReadingLocation == ReadingLocationEnum.CoreThread &&
			     !sensor.Name.ToUpper().Contains("SOCKET")).ToList();

		if (ListExtensions.HasItems(cpuCoreSensors))
		{
			return cpuCoreSensors;
		}

		// This name-based fallback runs when the first pass finds nothing; CPU Core #2 Usage
		// matches, but CPU Package Usage does not.
		return Sensors.Where(sensor =>
			sensor.SensorClass == SensorClass.Usage &&
			sensor.DeviceType == DeviceType.Cpu &&
			(sensor.Name.ToUpperInvariant().StartsWith("CPU CORE")
			|| sensor.Name.ToUpperInvariant().StartsWith("CPU CORES")
			|| sensor.Name.ToUpperInvariant().StartsWith("CPU THREAD")) &&
			sensor.Name.ToUpper().EndsWith("USAGE")).ToList();
	}

	private List<ISensorDeviceHolder> GetDeviceSensors()
	{
		var list = new List<ISensorDeviceHolder>();

		// Gathers sensors of the two GPU core usage classes plus GPU usage sensors, then groups
		// them by device name so each group becomes one holder.
		var usageSensors = Sensors.FindAll(sensor => sensor.UsageClass == SensorUsageClass.GpuCoreMain || sensor.UsageClass == SensorUsageClass.GpuCoreMainUsageBased || (sensor.DeviceType == DeviceType.Gpu && sensor.SensorClass == SensorClass.Usage));

		var devices = usageSensors.GroupBy(sensor => sensor.DeviceName);

		foreach (var device in devices)
		{
			var holder = viewModelFactory.CreateSection();

			// Main is the first core reading and secondary the first memory reading. A group
			// matching neither gives a holder with both null, which UpdateTabs skips.
			holder.SetUsageMain(device.FirstOrDefault(sensor => sensor.ReadingLocation == ReadingLocationEnum.GpuCore));
			holder.SetUsageSecondary(device.FirstOrDefault(sensor => sensor.ReadingLocation == ReadingLocationEnum.Memory || sensor.ReadingLocation == ReadingLocationEnum.GpuMem));

			if (holder.GetUsageMain() != null)
			{
				holder.DeviceName = holder.GetUsageMain().DeviceName;
			}
			else if (holder.GetUsageSecondary() != null)
			{
				holder.DeviceName = holder.GetUsageSecondary().DeviceName;
			}
			else
			{
				holder.DeviceName = "Unknown";
			}

			list.Add(holder);
		}

		return list;
	}

	private LandaraPackIconKind GetIconKind(ISensor sensor)
	{
		// CPU sensors get the System icon; every other device type gets the Gpu icon.
		if (sensor.DeviceType == DeviceType.Cpu)
		{
			return LandaraPackIconKind.System;
		}
		
		return LandaraPackIconKind.Gpu;
	}

	private void TestAction(object obj)
	{
		// Selects the second tab; with fewer than two tabs the indexer throws.
		SelectedTabItemUserControlViewModel = TabItems[1];
	}
}
