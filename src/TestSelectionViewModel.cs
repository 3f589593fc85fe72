/*
 * Coordinates the test selection page. It holds one page view model per test type and a period
 * object whose per-test configs and test type drive those pages. Assigning Period hands the period
 * to the simple duration view model and each test's config to its page. It then picks the page
 * that matches the period's type and refreshes all bindings. Changing SelectedTestType swaps the
 * active page and writes the new type into the current period.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.Tests;

public sealed class TestSelectionViewModel : ViewModelBase, IMainViewModel, INotifyPropertyChanged
{
	/// <summary>
	/// A fresh TestSettings lets SelectedTestType be read and set before any Period is assigned.
	/// The child pages receive no config until Period is set.
	/// </summary>
	private ITestConfig2 _period = new TestSettings();
	private readonly ILocalizationService _localization;
	private readonly IJobHolder _jobHolder;
	private readonly ICpuLandaraPageViewModel _cpuLandara;
	private readonly ICpuLinpackViewModel _cpuLinpack;
	private readonly IMemoryConfigViewModel _memory;
	private readonly Gpu3dTestViewModel _gpu3d;
	private readonly IGpuUnrealViewModel _gpuUnreal;
	private readonly IVramSettingsViewModel _vram;
	private readonly IPowerSupplyTestViewModel _powerSupply;
	private readonly IMonitoringOnlyPageViewModel _monitoringOnly;
	private readonly IDictionary<TestType, IConfigurable> _testViewModels;
	private IConfigurable _selectedTestViewModel;
	private readonly IDurationViewModel _complexDuration;
	private readonly IDurationInputViewModel _simpleDuration;
	private readonly IUnlockLicenseViewModel _unlockLicense;

	public TestSelectionViewModel(
		ICpuLandaraPageViewModel cpuLandara,
		ICpuLinpackViewModel cpuLinpack,
		IMemoryConfigViewModel memory,
		IGpuUnrealViewModel gpuUnreal,
		IPowerSupplyTestViewModel powerSupply,
		IMonitoringOnlyPageViewModel monitoring,
		ILocalizationService translation,
		IVramSettingsViewModel vram,
		IDurationViewModel complexDuration,
		IDurationInputViewModel simpleDuration,
		Gpu3dTestViewModel gpu3D,
		IJobHolder jobHolder,
		IUnlockLicenseViewModel unlockLicense)
	{
		_cpuLandara = cpuLandara;
		_cpuLinpack = cpuLinpack;
		_memory = memory;
		_gpu3d = gpu3D;
		_gpuUnreal = gpuUnreal;
		_vram = vram;
		_powerSupply = powerSupply;
		_monitoringOnly = monitoring;

		// The map reads the public properties, and those return the fields assigned just above.
		// The map must therefore be built after those assignments, or every entry would be null.
		// Each explicit cast throws InvalidCastException if a page does not implement
		// IConfigurable.
		_testViewModels = new Dictionary<TestType, IConfigurable>
		{
			{ TestType.CpuLandara, (IConfigurable)CpuLandaraUserControlViewModel },
			{ TestType.CpuLinpack, (IConfigurable)CpuLinpackUserControlViewModel },
			{ TestType.Memtest, (IConfigurable)MemoryUserControlViewModel },
			{ TestType.Gpu3D, (IConfigurable)Gpu3dUserControlViewModel },
			{ TestType.GpuUnreal, (IConfigurable)GpuUnrealUserControlViewModel },
			{ TestType.Vram, (IConfigurable)VramUserControlViewModel },
			{ TestType.PowerSupply, (IConfigurable)PowerSupplyUserControlViewModel },
			{ TestType.MonitoringOnly, (IConfigurable)MonitoringOnlyUserControlViewModel }
		};

		_localization = translation;
		// On a language change, the handler refreshes every name and tooltip property.
		_localization.PropertyChanged += OnLocalizationChanged;

		_complexDuration = complexDuration;
		_simpleDuration = simpleDuration;
		_jobHolder = jobHolder;
		_unlockLicense = unlockLicense;
	}
	public ICpuLandaraPageViewModel CpuLandaraUserControlViewModel
	{
		get
		{
			return _cpuLandara;
		}
	}
	public ICpuLinpackViewModel CpuLinpackUserControlViewModel
	{
		get
		{
			return _cpuLinpack;
		}
	}
	public IMemoryConfigViewModel MemoryUserControlViewModel
	{
		get
		{
			return _memory;
		}
	}
	public Gpu3dTestViewModel Gpu3dUserControlViewModel
	{
		get
		{
			return _gpu3d;
		}
	}
	public IGpuUnrealViewModel GpuUnrealUserControlViewModel
	{
		get
		{
			return _gpuUnreal;
		}
	}
	public IVramSettingsViewModel VramUserControlViewModel
	{
		get
		{
			return _vram;
		}
	}
	public IPowerSupplyTestViewModel PowerSupplyUserControlViewModel
	{
		get
		{
			return _powerSupply;
		}
	}
	public IMonitoringOnlyPageViewModel MonitoringOnlyUserControlViewModel
	{
		get
		{
			return _monitoringOnly;
		}
	}
	public string CpuLandaraDescriptionToolTip => _localization["Tooltip_CpuLandara"];

	public string CpuLinpackDescriptionToolTip => _localization["Tooltip_CpuLinpack"];

	public string MemoryDescriptionToolTip => _localization["Tooltip_Memory"];

	public string Gpu3dDescriptionToolTip => _localization["Tooltip_Gpu3D"];

	public string GpuUnrealDescriptionToolTip => _localization["Tooltip_GpuUnreal"];

	public string VramDescriptionToolTip => _localization["Tooltip_Vram"];

	public string PowerSupplyDescriptionToolTip => _localization["Tooltip_PowerSupply"];

	public string MonitoringOnlyDescriptionToolTip => _localization["Tooltip_MonitoringOnly"];

	public IConfigurable SelectedTestViewModel
	{
		get
		{
			return _selectedTestViewModel;
		}
		// Changed through SelectedTestType and Period. It stays null until a Period is assigned or
		// a type different from the current one is selected.
		private set
		{
			SetProperty(ref _selectedTestViewModel, value);
		}
	}

	public ITestConfig2 Period
	{
		get
		{
			return _period;
		}
		set
		{
			// Assigning the same period object again returns here, so the configs are not pushed a
			// second time.
			if (!SetProperty(ref _period, value))
			{
				return;
			}

			// Only the simple duration view model receives the period. The complex duration view
			// model is not touched here.
			SimpleSchedulePeriodDurationUserControlViewModel.Period = value;

			// Seven pages receive their config from the period. The monitoring-only page is in the
			// map but gets no config here.
			CpuLandaraUserControlViewModel.Config = _period.CpuLandaraConfig;
			CpuLinpackUserControlViewModel.Config = _period.CpuLinpackConfig;
			MemoryUserControlViewModel.Config = _period.MemoryConfig;
			Gpu3dUserControlViewModel.Config = _period.Gpu3dConfig;
			GpuUnrealUserControlViewModel.Config = _period.GpuUnrealConfig;
			VramUserControlViewModel.Config = _period.VramConfig;
			PowerSupplyUserControlViewModel.Config = _period.PowerSupplyConfig;

			// TryGetValue turns a test type that has no page into a null selection instead of
			// throwing.
			SelectedTestViewModel = _testViewModels.TryGetValue(_period.TestType, out var testViewModel) ? testViewModel : null;
			// All properties are refreshed because SelectedTestType and the other period-derived
			// values now come from a different object.
			OnPropertyChanged(string.Empty);
		}
	}

	public TestType SelectedTestType
	{
		get
		{
			return _period.TestType;
		}
		set
		{
			if (_period.TestType == value)
			{
				return;
			}

			// The indexer throws KeyNotFoundException for a type with no page. That happens before
			// the period is changed, so the period keeps its old type. The page is switched before
			// the type is written.
			SelectedTestViewModel = _testViewModels[value];
			_period.TestType = value;
			OnPropertyChanged(nameof(SelectedTestType));
		}
	}

	public IDurationViewModel ComplexSchedulePeriodDurationUserControlViewModel
	{
		get
		{
			return _complexDuration;
		}
	}

	public IDurationInputViewModel SimpleSchedulePeriodDurationUserControlViewModel
	{
		get
		{
			return _simpleDuration;
		}
	}

	public IUnlockLicenseViewModel UnlockWithLicenseUserControlViewModel
	{
		get
		{
			return _unlockLicense;
		}
	}

	public string CpuLandaraName => _localization["Tests_CpuLandara"];

	public string CpuLinpackName => _localization["Tests_CpuLinpack"];

	public string MemoryName => _localization["Tests_Memory"];

	public string Gpu3dName => _localization["Tests_Gpu3D"];

	public string GpuUnrealName => _localization["Tests_GpuUnreal"];

	public string VramName => _localization["Tests_Vram"];

	public string PowerSupplyName => _localization["Tests_PowerSupply"];

	public string MonitoringOnlyName => _localization["Tests_MonitoringOnly"];

	/// <summary>
	/// This reads the irs member of the current job on every get. Bindings see a new value only
	/// when an all-properties refresh fires, after a Period assignment or a language change.
	/// </summary>
	public bool HasLicense => _jobHolder.GetCurrentJob().irs;

	private void OnLocalizationChanged(object sender, PropertyChangedEventArgs e)
	{
		// Refreshes all bindings, which covers the localized names, the tooltips and HasLicense.
		OnPropertyChanged(string.Empty);
	}
}
