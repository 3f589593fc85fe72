/*
 * Backs the monitoring settings page. It mirrors the monitoring switch, the hardware source flags,
 * two update intervals and their units to the settings object from the storage provider. Each
 * interval has its own combo list that offers milliseconds and seconds, and each option's Value
 * holds a MonitoringUpdateIntervalTimeUnit. The interval number and its unit are separate
 * properties: the number is an int, and the unit comes from the selected option. Labels and
 * tooltips are localization lookups that all refresh when the language changes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GarteVio.Data.Settings;

public sealed class MonitoringSettingsViewModel : ViewModelBase, IMonitoringSettingsViewModel, INotifyPropertyChanged
{
	private readonly IStorageProvider _storageProvider;
	private readonly ILocalizationService _localization;
	private ObservableCollection<ComboBoxOption> _monitoringUpdateIntervalItems;
	private ComboBoxOption _selectedMonitoringUpdateIntervalItem;
	private ObservableCollection<ComboBoxOption> _graphUpdateIntervalItems;
	private ComboBoxOption _selectedGraphUpdateIntervalItem;

	public MonitoringSettingsViewModel(IStorageProvider storageProvider, ILocalizationService localization, IViewModelFactory viewModelFactory)
	{
		_storageProvider = storageProvider;
		_localization = localization;
		// The service is subscribed before the lists are built. The handler only raises
		// notifications, so this order has no effect on the lists.
		_localization.PropertyChanged += OnLocalizationChanged;

		// Each option pairs a display key with a unit value. The selection setter later unboxes
		// that value as MonitoringUpdateIntervalTimeUnit.
		var managerComboBoxItems = new ObservableCollection<ComboBoxOption>();
		managerComboBoxItems.Add(viewModelFactory.CreateNamedValue("DynamicTranslation.Milliseconds__189", MonitoringUpdateIntervalTimeUnit.Milliseconds));
		managerComboBoxItems.Add(viewModelFactory.CreateNamedValue("DynamicTranslation.Seconds__190", MonitoringUpdateIntervalTimeUnit.Seconds));
		// This assignment goes through the private setter, so SetProperty raises the change for
		// the list.
		MonitoringUpdateIntervalComboBoxItems = managerComboBoxItems;
		// The field is set directly, so the stored unit is not written back during construction.
		// If the stored unit matches neither option, the selection is null.
		_selectedMonitoringUpdateIntervalItem = MonitoringUpdateIntervalComboBoxItems.FirstOrDefault(a => (MonitoringUpdateIntervalTimeUnit)a.Value == _storageProvider.Settings().MonitoringUpdateIntervalUnit);

		// The graph list gets its own collection and its own option objects, even though its
		// entries match the monitoring list. Each combo box therefore selects from separate items.
		var graphComboBoxItems = new ObservableCollection<ComboBoxOption>();
		graphComboBoxItems.Add(viewModelFactory.CreateNamedValue("DynamicTranslation.Milliseconds__189", MonitoringUpdateIntervalTimeUnit.Milliseconds));
		graphComboBoxItems.Add(viewModelFactory.CreateNamedValue("DynamicTranslation.Seconds__190", MonitoringUpdateIntervalTimeUnit.Seconds));
		GraphUpdateIntervalComboBoxItems = graphComboBoxItems;
		_selectedGraphUpdateIntervalItem = GraphUpdateIntervalComboBoxItems.FirstOrDefault(a => (MonitoringUpdateIntervalTimeUnit)a.Value == _storageProvider.Settings().GraphUpdateIntervalUnit);
	}

	/// <summary>
	/// Only this boolean setter checks for equality first. The flag setters below always write and
	/// notify.
	/// </summary>
	public bool IsMonitoringEnabled
	{
		get
		{
			return _storageProvider.Settings().Monitoring;
		}
		set
		{
			if (_storageProvider.Settings().Monitoring == value)
			{
				return;
			}

			_storageProvider.Settings().Monitoring = value;
			OnPropertyChanged(nameof(IsMonitoringEnabled));
		}
	}

	/// <summary>
	/// Labels and tooltips re-read their keys whenever OnLocalizationChanged raises the refresh for
	/// all properties.
	/// </summary>
	public string MonitoringEnabledTitle => _localization["Config_Monitoring_MonitoringEnabled_Title"];

	public string MonitoringEnabledToolTip => _localization["Config_Monitoring_MonitoringEnabled_ToolTip"];

	public string MonitoringEnabledDisabled => _localization["Config_Monitoring_MonitoringEnabled_Disabled"];

	public string MonitoringEnabledEnabled => _localization["Config_Monitoring_MonitoringEnabled_Enabled"];

	public string MonitoringUpdateIntervalTitle => _localization["Config_Monitoring_MonitoringUpdateInterval_Title"];

	public string MonitoringUpdateIntervalToolTip => _localization["Config_Monitoring_MonitoringUpdateInterval_ToolTip"];

	public string GraphUpdateIntervalTitle => _localization["Config_Monitoring_GraphUpdateInterval_Title"];

	public string GraphUpdateIntervalToolTip => _localization["Config_Monitoring_GraphUpdateInterval_ToolTip"];

	public string MonitoringFlagsTitle => _localization["Config_Monitoring_MonitoringFlags_Title"];

	public string MonitoringFlagsToolTip => _localization["Config_Monitoring_MonitoringFlags_ToolTip"];

	/// <summary>
	/// This uses the same key as the restart label on the general settings page.
	/// </summary>
	public string MonitoringChangesRequireRestartLabel => _localization["Config_ChangesRequireRestart"];

	public string MonitoringLabel => _localization["Config_Monitoring_Monitoring"];

	public string EcEnableText => _localization["Config_Monitoring_MonitoringFlagsEc_Enable"];

	public string SmBusEnableText => _localization["Config_Monitoring_MonitoringFlagsSmBus_Enable"];

	public string GpuI2CEnableText => _localization["Config_Monitoring_MonitoringFlagsGpuI2C_Enable"];

	public string ImeEnableText => _localization["Config_Monitoring_MonitoringFlagsIme_Enable"];

	public string DriveScanEnableText => _localization["Config_Monitoring_MonitoringFlagsDriveScan_Enable"];

	public string CsmiSasEnableText => _localization["Config_Monitoring_MonitoringFlagsCsmiSas_Enable"];

	public string CorsairAsetekEnableText => _localization["Config_Monitoring_MonitoringFlagsCorsairAsetek_Enable"];

	public string DebugModeEnableText => _localization["Config_Monitoring_MonitoringFlagsDebugMode_Enable"];

	public string EcEnableToolTip => _localization["Config_Monitoring_MonitoringFlagsEc_ToolTip"];

	public string SmBusEnableToolTip => _localization["Config_Monitoring_MonitoringFlagsSmBus_ToolTip"];

	public string GpuI2CEnableToolTip => _localization["Config_Monitoring_MonitoringFlagsGpuI2C_ToolTip"];

	public string ImeEnableToolTip => _localization["Config_Monitoring_MonitoringFlagsIme_ToolTip"];

	public string DriveScanEnableToolTip => _localization["Config_Monitoring_MonitoringFlagsDriveScan_ToolTip"];

	public string CsmiSasEnableToolTip => _localization["Config_Monitoring_MonitoringFlagsCsmiSas_ToolTip"];

	public string CorsairAsetekEnableToolTip => _localization["Config_Monitoring_MonitoringFlagsCorsairAsetek_ToolTip"];

	public string DebugModeEnableToolTip => _localization["Config_Monitoring_MonitoringFlagsDebugMode_ToolTip"];

	/// <summary>
	/// The setter stores any int as given, including zero or negative numbers. The unit is kept
	/// separately in MonitoringUpdateIntervalUnit.
	/// </summary>
	public int MonitoringUpdateInterval
	{
		get
		{
			return _storageProvider.Settings().MonitoringUpdateInterval;
		}
		set
		{
			_storageProvider.Settings().MonitoringUpdateInterval = value;
			OnPropertyChanged(nameof(MonitoringUpdateInterval));
		}
	}

	public ObservableCollection<ComboBoxOption> MonitoringUpdateIntervalComboBoxItems
	{
		get
		{
			return _monitoringUpdateIntervalItems;
		}
		private set
		{
			SetProperty(ref _monitoringUpdateIntervalItems, value);
		}
	}

	public ComboBoxOption SelectedMonitoringUpdateIntervalUnitComboBoxItem
	{
		get
		{
			return _selectedMonitoringUpdateIntervalItem;
		}
		set
		{
			// If the same option is chosen again, SetProperty returns false and the stored unit is
			// left alone.
			if (!SetProperty(ref _selectedMonitoringUpdateIntervalItem, value))
			{
				return;
			}

			// The option's Value is unboxed to the enum. A null option is stored in the field
			// first and then throws here, and a Value of another type throws InvalidCastException.
			_storageProvider.Settings().MonitoringUpdateIntervalUnit = (MonitoringUpdateIntervalTimeUnit)value.Value;
		}
	}

	/// <summary>
	/// This follows the same pattern as MonitoringUpdateInterval: no range check, and it always
	/// notifies.
	/// </summary>
	public int GraphUpdateInterval
	{
		get
		{
			return _storageProvider.Settings().GraphUpdateInterval;
		}
		set
		{
			_storageProvider.Settings().GraphUpdateInterval = value;
			OnPropertyChanged(nameof(GraphUpdateInterval));
		}
	}

	public ObservableCollection<ComboBoxOption> GraphUpdateIntervalComboBoxItems
	{
		get
		{
			return _graphUpdateIntervalItems;
		}
		private set
		{
			SetProperty(ref _graphUpdateIntervalItems, value);
		}
	}

	public ComboBoxOption SelectedGraphUpdateIntervalUnitComboBoxItem
	{
		get
		{
			return _selectedGraphUpdateIntervalItem;
		}
		set
		{
			// This matches the monitoring unit selector, but the result is written to
			// GraphUpdateIntervalUnit.
			if (!SetProperty(ref _selectedGraphUpdateIntervalItem, value))
			{
				return;
			}

			_storageProvider.Settings().GraphUpdateIntervalUnit = (MonitoringUpdateIntervalTimeUnit)value.Value;
		}
	}

	/// <summary>
	/// Each flag property maps one-to-one to a MonitoringXxxEnable setting. It writes without
	/// comparing to the old value and always raises its own name.
	/// </summary>
	public bool IsEcEnabled
	{
		get
		{
			return _storageProvider.Settings().MonitoringEcEnable;
		}
		set
		{
			_storageProvider.Settings().MonitoringEcEnable = value;
			OnPropertyChanged(nameof(IsEcEnabled));
		}
	}

	public bool IsSmBusEnabled
	{
		get
		{
			return _storageProvider.Settings().MonitoringSmBusEnable;
		}
		set
		{
			_storageProvider.Settings().MonitoringSmBusEnable = value;
			OnPropertyChanged(nameof(IsSmBusEnabled));
		}
	}

	public bool IsGpuI2CEnabled
	{
		get
		{
			return _storageProvider.Settings().MonitoringGpuI2CEnable;
		}
		set
		{
			_storageProvider.Settings().MonitoringGpuI2CEnable = value;
			OnPropertyChanged(nameof(IsGpuI2CEnabled));
		}
	}

	public bool IsDriveScanEnabled
	{
		get
		{
			return _storageProvider.Settings().MonitoringDriveScanEnable;
		}
		set
		{
			_storageProvider.Settings().MonitoringDriveScanEnable = value;
			OnPropertyChanged(nameof(IsDriveScanEnabled));
		}
	}

	public bool IsCsmiSasEnabled
	{
		get
		{
			return _storageProvider.Settings().MonitoringCsmiSasEnable;
		}
		set
		{
			_storageProvider.Settings().MonitoringCsmiSasEnable = value;
			OnPropertyChanged(nameof(IsCsmiSasEnabled));
		}
	}

	/// <summary>
	/// The IME flag sits after the drive and CSMI-SAS flags here, although its label and tooltip
	/// come earlier. Bindings match by name, so this order does not matter.
	/// </summary>
	public bool IsImeEnabled
	{
		get
		{
			return _storageProvider.Settings().MonitoringImeEnable;
		}
		set
		{
			_storageProvider.Settings().MonitoringImeEnable = value;
			OnPropertyChanged(nameof(IsImeEnabled));
		}
	}

	public bool IsCorsairAsetekEnabled
	{
		get
		{
			return _storageProvider.Settings().MonitoringCorsairAsetekEnable;
		}
		set
		{
			_storageProvider.Settings().MonitoringCorsairAsetekEnable = value;
			OnPropertyChanged(nameof(IsCorsairAsetekEnabled));
		}
	}

	/// <summary>
	/// This follows the same pattern as the other flags, backed by MonitoringDebugModeEnable.
	/// </summary>
	public bool IsDebugModeEnabled
	{
		get
		{
			return _storageProvider.Settings().MonitoringDebugModeEnable;
		}
		set
		{
			_storageProvider.Settings().MonitoringDebugModeEnable = value;
			OnPropertyChanged(nameof(IsDebugModeEnabled));
		}
	}
	private void OnLocalizationChanged(object sender, PropertyChangedEventArgs e)
	{
		// An empty name refreshes all bindings, which covers every localized label and tooltip.
		OnPropertyChanged(string.Empty);
	}
}
