/*
 * Holds the application's user settings: window placement, one enabled-sensor list per sensor
 * class, monitoring and graph refresh intervals, layout size strings, save folders,
 * hardware-access toggles, test options and two schedules. The constructor gives almost every
 * property a default value, so a new instance can be used as it is. Once the properties have been
 * filled in, TryNormalize checks the version stamp and repairs out-of-range, null or unparsable
 * entries in place. It returns false when the stamp differs or when any step throws. A few setters
 * go through SetValueProperty or SetReferenceProperty with a resource-string name, and the rest
 * assign their field directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using GarteVio.Data.Settings;
using GarteVio.Dto.Schedule;
using GarteVio.Models.StabilityCertificate;
using GarteVio.Models.SysInfo;
using GarteVio.Models.Tests;
using GarteVio.Models.VersionUpdate;

public sealed class AppSettings : ViewModelBase
{
	/// <summary>
	/// Version takes _currentVersion, so a freshly built instance passes the version check in
	/// TryNormalize; BenchSchedulePeriod is the one property this constructor leaves unset.
	/// </summary>
	public AppSettings()
	{
		Version = _currentVersion;
		WindowTop = 50;
		WindowLeft = 50;
		WindowWidth = 1525;
		WindowHeight = 900;
		IsWindowMaximized = false;
		IsMonitoringExpanded = true;
		// Each sensor class starts with an empty list rather than null, and TryNormalize restores
		// the same kind of empty list if any of them ends up null.
		EnabledTemperatureSensors = new List<SensorEntry>();
		EnabledVoltageSensors = new List<SensorEntry>();
		EnabledFanSensors = new List<SensorEntry>();
		EnabledPowerSensors = new List<SensorEntry>();
		EnabledCurrentSensors = new List<SensorEntry>();
		EnabledFrequencySensors = new List<SensorEntry>();
		EnabledUsageSensors = new List<SensorEntry>();
		EnabledOtherSensors = new List<SensorEntry>();
		TemperatureAlertValue = 90;
		IsTemperatureAlertValueEnabled = false;
		CheckForUpdates = VersionUpdateCheckType.Stable;
		// The four size properties share one resource-string default, and TryNormalize falls back
		// to that same default when MonitoringTableSize or TestingGraphSize fails to parse as a
		// grid length.
		Language = ResourceStrings.GetString(1375896762);
		MonitoringTableSize = ResourceStrings.GetString(1375914962);
		MonitoringGraphSize = ResourceStrings.GetString(1375914962);
		TestingGraphSize = ResourceStrings.GetString(1375914962);
		TestingTableSize = ResourceStrings.GetString(1375914962);
		SelectedMonitoringIndex = 0;
		SelectedArea = AreaEnum.TestingArea;
		// Both save folders default to the user's Pictures folder, which TryNormalize also uses
		// when a stored path is null or does not name an existing directory.
		SaveScreenshotPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
		SaveReportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
		MotherboardName = String.Empty;
		SelectedComponentUsage = ResourceStrings.GetString(1375914907);
		// Both intervals default to 2 seconds (2000 ms), which lies inside the 500 ms to 10 s
		// window that TryNormalize enforces.
		MonitoringUpdateInterval = 2;
		MonitoringUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Seconds;
		GraphUpdateInterval = 2;
		GraphUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Seconds;
		TestingAreaDisplayMode = MonitoringDisplayModeEnum.TableAndGraph;
		TestingAreaSensorClass = SensorClass.Temperature;
		TestingAreaTableConfig = new SensorFilterViewModel();
		Monitoring = true;
		MonitoringAreaDisplayMode = MonitoringDisplayModeEnum.TableAndGraph;
		MonitoringAreaSensorClass = SensorClass.Temperature;
		MonitoringAreaTableConfig = new SensorFilterViewModel();
		SelectedBenchmark = TestType.CpuBenchmark;
		MonitoringEcEnable = true;
		MonitoringSmBusEnable = true;
		MonitoringGpuI2CEnable = false;
		MonitoringDriveScanEnable = false;
		MonitoringCsmiSasEnable = false;
		MonitoringImeEnable = false;
		MonitoringDebugModeEnable = false;
		MonitoringCorsairAsetekEnable = false;
		StopOnError = false;
		StopOnWheaError = false;
		RenderMode = AppRenderMode.Hardware;
		AllowSolronorUpload = true;
		Skin = SkinEnum.LANDARA;
		LicenseExpirationWarningLastDisplay = 999;
		// The custom schedule only has its type set here, while the certificate schedule also
		// fixes its certificate type to Cpu.
		CustomSchedule = new LandaraScheduleDto
		{
			ScheduleType = GarteVio.Models.Schedule.LandaraScheduleType.Custom
		};
		StabilityCertificateSchedule = new LandaraScheduleDto
		{
			ScheduleType = GarteVio.Models.Schedule.LandaraScheduleType.StabilityCertificate,
			StabilityCertificateType = StabilityCertificateType.Cpu
		};
	}

	/// <summary>
	/// Version stamp of the settings data; TryNormalize accepts only a value equal to
	/// _currentVersion and rejects everything else before doing any repair.
	/// </summary>
	public int Version
	{
		get
		{
			return _version;
		}
		set
		{
			_version = value;
		}
	}

	/// <summary>
	/// TryNormalize resets a negative value to 50; zero is kept. WindowLeft follows the same rule.
	/// </summary>
	public int WindowTop
	{
		get
		{
			return _windowTop;
		}
		set
		{
			_windowTop = value;
		}
	}

	public int WindowLeft
	{
		get
		{
			return _windowLeft;
		}
		set
		{
			_windowLeft = value;
		}
	}

	/// <summary>
	/// TryNormalize treats widths below 300 as invalid and restores 1525, so 299 becomes 1525 while
	/// 300 is kept.
	/// </summary>
	public int WindowWidth
	{
		get
		{
			return _windowWidth;
		}
		set
		{
			_windowWidth = value;
		}
	}

	/// <summary>
	/// TryNormalize replaces heights below 300 with 850; the constructor default is 900.
	/// </summary>
	public int WindowHeight
	{
		get
		{
			return _windowHeight;
		}
		set
		{
			_windowHeight = value;
		}
	}

	public bool IsWindowMaximized
	{
		get
		{
			return _isWindowMaximized;
		}
		set
		{
			_isWindowMaximized = value;
		}
	}

	public bool IsMonitoringExpanded
	{
		get
		{
			return _isMonitoringExpanded;
		}
		set
		{
			_isMonitoringExpanded = value;
		}
	}

	/// <summary>
	/// One list per sensor class; when TryNormalize returns true, each of these eight lists is
	/// non-null.
	/// </summary>
	public List<SensorEntry> EnabledTemperatureSensors
	{
		get
		{
			return _enabledTemperatureSensors;
		}
		set
		{
			_enabledTemperatureSensors = value;
		}
	}

	public List<SensorEntry> EnabledVoltageSensors
	{
		get
		{
			return _enabledVoltageSensors;
		}
		set
		{
			_enabledVoltageSensors = value;
		}
	}

	public List<SensorEntry> EnabledFanSensors
	{
		get
		{
			return _enabledFanSensors;
		}
		set
		{
			_enabledFanSensors = value;
		}
	}

	public List<SensorEntry> EnabledPowerSensors
	{
		get
		{
			return _enabledPowerSensors;
		}
		set
		{
			_enabledPowerSensors = value;
		}
	}

	public List<SensorEntry> EnabledCurrentSensors
	{
		get
		{
			return _enabledCurrentSensors;
		}
		set
		{
			_enabledCurrentSensors = value;
		}
	}

	public List<SensorEntry> EnabledFrequencySensors
	{
		get
		{
			return _enabledFrequencySensors;
		}
		set
		{
			_enabledFrequencySensors = value;
		}
	}

	public List<SensorEntry> EnabledUsageSensors
	{
		get
		{
			return _enabledUsageSensors;
		}
		set
		{
			_enabledUsageSensors = value;
		}
	}

	public List<SensorEntry> EnabledOtherSensors
	{
		get
		{
			return _enabledOtherSensors;
		}
		set
		{
			_enabledOtherSensors = value;
		}
	}

	/// <summary>
	/// Read together with MonitoringUpdateIntervalUnit: the number counts milliseconds when the
	/// unit is Milliseconds and seconds for any other unit, so 2 means 2000 ms by default.
	/// </summary>
	public int MonitoringUpdateInterval
	{
		get
		{
			return _monitoringUpdateInterval;
		}
		set
		{
			// Unlike the plain setters, which assign the field directly, this one passes through
			// SetValueProperty with a resource-string name.
			this.SetValueProperty(ref _monitoringUpdateInterval, value, null, ResourceStrings.GetString(1375896741));
		}
	}

	public MonitoringUpdateIntervalTimeUnit MonitoringUpdateIntervalUnit
	{
		get
		{
			return _monitoringUpdateIntervalUnit;
		}
		set
		{
			this.SetValueProperty(ref _monitoringUpdateIntervalUnit, value, null, ResourceStrings.GetString(1375896772));
		}
	}

	/// <summary>
	/// Paired with GraphUpdateIntervalUnit in the same way as MonitoringUpdateInterval and its
	/// unit, and clamped by the same rule.
	/// </summary>
	public int GraphUpdateInterval
	{
		get
		{
			return _graphUpdateInterval;
		}
		set
		{
			this.SetValueProperty(ref _graphUpdateInterval, value, null, ResourceStrings.GetString(1375896807));
		}
	}

	public MonitoringUpdateIntervalTimeUnit GraphUpdateIntervalUnit
	{
		get
		{
			return _graphUpdateIntervalUnit;
		}
		set
		{
			this.SetValueProperty(ref _graphUpdateIntervalUnit, value, null, ResourceStrings.GetString(1375896833));
		}
	}

	/// <summary>
	/// TryNormalize replaces negative thresholds with 90; zero and positive values are kept as they
	/// are.
	/// </summary>
	public int TemperatureAlertValue
	{
		get
		{
			return _temperatureAlertValue;
		}
		set
		{
			_temperatureAlertValue = value;
		}
	}

	public bool IsTemperatureAlertValueEnabled
	{
		get
		{
			return _isTemperatureAlertValueEnabled;
		}
		set
		{
			_isTemperatureAlertValueEnabled = value;
		}
	}

	public string Language
	{
		get
		{
			return _language;
		}
		set
		{
			_language = value;
		}
	}

	/// <summary>
	/// Grid length text; TryNormalize test-parses it with GridLengthConverter and resets it to the
	/// default resource string if parsing throws.
	/// </summary>
	public string MonitoringTableSize
	{
		get
		{
			return _monitoringTableSize;
		}
		set
		{
			// String properties use SetReferenceProperty and value-type properties use
			// SetValueProperty; both receive a resource-string name.
			this.SetReferenceProperty(ref _monitoringTableSize, value, null, ResourceStrings.GetString(1375896895));
		}
	}

	public string MonitoringGraphSize
	{
		get
		{
			return _monitoringGraphSize;
		}
		set
		{
			this.SetReferenceProperty(ref _monitoringGraphSize, value, null, ResourceStrings.GetString(1375896921));
		}
	}

	public bool Monitoring
	{
		get
		{
			return _monitoring;
		}
		set
		{
			this.SetValueProperty(ref _monitoring, value, null, ResourceStrings.GetString(1375896947));
		}
	}

	/// <summary>
	/// TryNormalize checks this one with GridLengthConverter as well, resetting it when parsing
	/// throws.
	/// </summary>
	public string TestingGraphSize
	{
		get
		{
			return _testingGraphSize;
		}
		set
		{
			this.SetReferenceProperty(ref _testingGraphSize, value, null, ResourceStrings.GetString(1375896932));
		}
	}

	public string TestingTableSize
	{
		get
		{
			return _testingTableSize;
		}
		set
		{
			this.SetReferenceProperty(ref _testingTableSize, value, null, ResourceStrings.GetString(1375896987));
		}
	}

	/// <summary>
	/// TryNormalize keeps only 0 through 7 and resets anything else to 0, so both 8 and -1 become
	/// 0.
	/// </summary>
	public int SelectedMonitoringIndex
	{
		get
		{
			return _selectedMonitoringIndex;
		}
		set
		{
			_selectedMonitoringIndex = value;
		}
	}

	public AreaEnum SelectedArea
	{
		get
		{
			return _selectedArea;
		}
		set
		{
			_selectedArea = value;
		}
	}

	public VersionUpdateCheckType CheckForUpdates
	{
		get
		{
			return _checkForUpdates;
		}
		set
		{
			_checkForUpdates = value;
		}
	}

	/// <summary>
	/// TryNormalize replaces a null path, or one that does not name an existing directory, with the
	/// Pictures folder; SaveScreenshotPath is handled the same way.
	/// </summary>
	public string SaveReportPath
	{
		get
		{
			return _saveReportPath;
		}
		set
		{
			_saveReportPath = value;
		}
	}

	public string SaveScreenshotPath
	{
		get
		{
			return _saveScreenshotPath;
		}
		set
		{
			_saveScreenshotPath = value;
		}
	}

	public string MotherboardName
	{
		get
		{
			return _motherboardName;
		}
		set
		{
			_motherboardName = value;
		}
	}

	public string SelectedComponentUsage
	{
		get
		{
			return _selectedComponentUsage;
		}
		set
		{
			this.SetReferenceProperty(ref _selectedComponentUsage, value, null, ResourceStrings.GetString(1375897010));
		}
	}

	public MonitoringDisplayModeEnum TestingAreaDisplayMode
	{
		get
		{
			return _testingAreaDisplayMode;
		}
		set
		{
			this.SetValueProperty(ref _testingAreaDisplayMode, value, null, ResourceStrings.GetString(1375897007));
		}
	}

	public SensorClass TestingAreaSensorClass
	{
		get
		{
			return _testingAreaSensorClass;
		}
		set
		{
			_testingAreaSensorClass = value;
		}
	}

	public SensorFilterViewModel TestingAreaTableConfig
	{
		get
		{
			return _testingAreaTableConfig;
		}
		set
		{
			_testingAreaTableConfig = value;
		}
	}

	public SensorClass MonitoringAreaSensorClass
	{
		get
		{
			return _monitoringAreaSensorClass;
		}
		set
		{
			_monitoringAreaSensorClass = value;
		}
	}

	public MonitoringDisplayModeEnum MonitoringAreaDisplayMode
	{
		get
		{
			return _monitoringAreaDisplayMode;
		}
		set
		{
			_monitoringAreaDisplayMode = value;
		}
	}

	public SensorFilterViewModel MonitoringAreaTableConfig
	{
		get
		{
			return _monitoringAreaTableConfig;
		}
		set
		{
			_monitoringAreaTableConfig = value;
		}
	}

	public AppRenderMode RenderMode
	{
		get
		{
			return _renderMode;
		}
		set
		{
			this.SetValueProperty(ref _renderMode, value, null, ResourceStrings.GetString(1375897036));
		}
	}

	public bool StopOnError
	{
		get
		{
			return _stopOnError;
		}
		set
		{
			_stopOnError = value;
		}
	}

	public bool StopOnWheaError
	{
		get
		{
			return _stopOnWheaError;
		}
		set
		{
			_stopOnWheaError = value;
		}
	}

	public TestType SelectedBenchmark
	{
		get
		{
			return _selectedBenchmark;
		}
		set
		{
			_selectedBenchmark = value;
		}
	}

	public bool MonitoringEcEnable
	{
		get
		{
			return _monitoringEcEnable;
		}
		set
		{
			_monitoringEcEnable = value;
		}
	}

	public bool MonitoringSmBusEnable
	{
		get
		{
			return _monitoringSmBusEnable;
		}
		set
		{
			_monitoringSmBusEnable = value;
		}
	}

	public bool MonitoringGpuI2CEnable
	{
		get
		{
			return _monitoringGpuI2CEnable;
		}
		set
		{
			_monitoringGpuI2CEnable = value;
		}
	}

	public bool MonitoringDriveScanEnable
	{
		get
		{
			return _monitoringDriveScanEnable;
		}
		set
		{
			_monitoringDriveScanEnable = value;
		}
	}

	public bool MonitoringCsmiSasEnable
	{
		get
		{
			return _monitoringCsmiSasEnable;
		}
		set
		{
			_monitoringCsmiSasEnable = value;
		}
	}

	public bool MonitoringImeEnable
	{
		get
		{
			return _monitoringImeEnable;
		}
		set
		{
			_monitoringImeEnable = value;
		}
	}

	public bool MonitoringCorsairAsetekEnable
	{
		get
		{
			return _monitoringCorsairAsetekEnable;
		}
		set
		{
			_monitoringCorsairAsetekEnable = value;
		}
	}

	public bool MonitoringDebugModeEnable
	{
		get
		{
			return _monitoringDebugModeEnable;
		}
		set
		{
			_monitoringDebugModeEnable = value;
		}
	}

	public bool AllowSolronorUpload
	{
		get
		{
			return _allowSolronorUpload;
		}
		set
		{
			this.SetValueProperty(ref _allowSolronorUpload, value, null, ResourceStrings.GetString(1375897085));
		}
	}

	public SkinEnum Skin
	{
		get
		{
			return _skin;
		}
		set
		{
			this.SetValueProperty(ref _skin, value, null, ResourceStrings.GetString(1375898133));
		}
	}

	public int LicenseExpirationWarningLastDisplay
	{
		get
		{
			return _licenseExpirationWarningLastDisplay;
		}
		set
		{
			_licenseExpirationWarningLastDisplay = value;
		}
	}

	public LandaraScheduleDto CustomSchedule
	{
		get
		{
			return _customSchedule;
		}
		set
		{
			_customSchedule = value;
		}
	}

	public LandaraScheduleDto StabilityCertificateSchedule
	{
		get
		{
			return _stabilityCertificateSchedule;
		}
		set
		{
			_stabilityCertificateSchedule = value;
		}
	}

	/// <summary>
	/// The constructor does not set this and TryNormalize does not touch it, so it stays null
	/// unless something assigns it.
	/// </summary>
	public ITestConfig2 BenchSchedulePeriod
	{
		get
		{
			return _benchSchedulePeriod;
		}
		set
		{
			_benchSchedulePeriod = value;
		}
	}

	/// <summary>
	/// Validates and repairs the settings in place and reports whether they can be used. A version
	/// mismatch returns false before anything is changed. An exception in any later step also
	/// returns false, and repairs already made before the throw stay in place. Otherwise each rule
	/// replaces only the offending value, and the method returns true.
	/// </summary>
	public bool TryNormalize()
	{
		try
		{
			// Both enum lookups run inside the try, so an exception from either one makes the
			// method return false.
			Enum.GetNames(typeof(DeviceType));
			Enum.GetNames(typeof(SensorClass));
			// This check comes first, so a stamp of 1000 against the current 1100 is rejected with
			// no field repaired.
			if (Version != _currentVersion)
			{
				return false;
			}
			if (WindowTop < 0)
			{
				WindowTop = 50;
			}
			if (WindowLeft < 0)
			{
				WindowLeft = 50;
			}
			if (WindowWidth < 300)
			{
				WindowWidth = 1525;
			}
			if (WindowHeight < 300)
			{
				WindowHeight = 850;
			}
			// A null list is replaced with an empty one; an existing list is kept even when it is
			// empty.
			if (EnabledTemperatureSensors == null)
			{
				EnabledTemperatureSensors = new List<SensorEntry>();
			}
			if (EnabledVoltageSensors == null)
			{
				EnabledVoltageSensors = new List<SensorEntry>();
			}
			if (EnabledFanSensors == null)
			{
				EnabledFanSensors = new List<SensorEntry>();
			}
			if (EnabledPowerSensors == null)
			{
				EnabledPowerSensors = new List<SensorEntry>();
			}
			if (EnabledCurrentSensors == null)
			{
				EnabledCurrentSensors = new List<SensorEntry>();
			}
			if (EnabledFrequencySensors == null)
			{
				EnabledFrequencySensors = new List<SensorEntry>();
			}
			if (EnabledUsageSensors == null)
			{
				EnabledUsageSensors = new List<SensorEntry>();
			}
			if (EnabledOtherSensors == null)
			{
				EnabledOtherSensors = new List<SensorEntry>();
			}
			if (TemperatureAlertValue < 0)
			{
				TemperatureAlertValue = 90;
			}
			if (SelectedMonitoringIndex < 0 || SelectedMonitoringIndex > 7)
			{
				SelectedMonitoringIndex = 0;
			}
			// Converts the stored interval to milliseconds: 2 with Seconds gives 2000, and 250
			// with Milliseconds gives 250. Any unit other than Milliseconds is multiplied by 1000.
			int milliseconds = MonitoringUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? MonitoringUpdateInterval : MonitoringUpdateInterval * 1000;
			// Below 500 ms the interval is clamped to 500 Milliseconds, so 250 ms and 0 seconds
			// both end up as 500 Milliseconds.
			if (milliseconds < 500)
			{
				MonitoringUpdateInterval = 500;
				MonitoringUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Milliseconds;
			}
			// Both checks use the value computed before the first clamp. Since 500 is not above
			// 10000, at most one branch applies. 15 seconds (15000 ms) becomes 10 Seconds, while
			// exactly 10000 ms is kept unchanged.
			if (milliseconds > 10000)
			{
				MonitoringUpdateInterval = 10;
				MonitoringUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Seconds;
			}
			// The graph interval follows the same 500 ms to 10 s rule; for example, 20000
			// Milliseconds becomes 10 Seconds and 300 Milliseconds becomes 500 Milliseconds.
			int milliseconds2 = GraphUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? GraphUpdateInterval : GraphUpdateInterval * 1000;
			if (milliseconds2 < 500)
			{
				GraphUpdateInterval = 500;
				GraphUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Milliseconds;
			}
			if (milliseconds2 > 10000)
			{
				GraphUpdateInterval = 10;
				GraphUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Seconds;
			}
			if (SaveScreenshotPath == null || !Directory.Exists(SaveScreenshotPath))
			{
				SaveScreenshotPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			}
			if (SaveReportPath == null || !Directory.Exists(SaveReportPath))
			{
				SaveReportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			}
			// A missing custom schedule is rebuilt with the Custom type and a list holding a
			// single default SchedulePeriodDto.
			if (CustomSchedule == null)
			{
				CustomSchedule = new LandaraScheduleDto
				{
					ScheduleType = GarteVio.Models.Schedule.LandaraScheduleType.Custom,
					Periods = new List<SchedulePeriodDto>
					{
						new SchedulePeriodDto()
					}
				};
			}
			// A missing certificate schedule is rebuilt to match the constructor default, with the
			// StabilityCertificate type and certificate type Cpu.
			if (StabilityCertificateSchedule == null)
			{
				StabilityCertificateSchedule = new LandaraScheduleDto
				{
					ScheduleType = GarteVio.Models.Schedule.LandaraScheduleType.StabilityCertificate,
					StabilityCertificateType = StabilityCertificateType.Cpu
				};
			}
			// One converter serves both checks; parsing only tests whether the text is valid, and
			// the parsed GridLength is not kept.
			GridLengthConverter gridLengthConverter = new GridLengthConverter();
			try
			{
				// Text such as "Auto", "*", "2*" or "250" parses; anything the converter rejects
				// throws, and the inner catch swaps in the default so the outer try still reaches
				// true.
				gridLengthConverter.ConvertFromString(MonitoringTableSize);
			}
			catch
			{
				MonitoringTableSize = ResourceStrings.GetString(1375914962);
			}
			try
			{
				gridLengthConverter.ConvertFromString(TestingGraphSize);
			}
			catch
			{
				TestingGraphSize = ResourceStrings.GetString(1375914962);
			}
			// Reached only when the version matched and no step threw.
			return true;
		}
		catch
		{
			// Any exception that the inner catches do not absorb, whether from the enum lookups, a
			// setter helper or a directory check, turns into false.
			return false;
		}
	}

	/// <summary>
	/// Current settings version: the constructor assigns it to Version, and TryNormalize compares
	/// Version against it. Field initializers run before the constructor body, so it already holds
	/// 1100 when the constructor copies it.
	/// </summary>
	private int _currentVersion = 1100;

	private string _testingGraphSize;

	private string _testingTableSize;

	private string _monitoringTableSize;

	private string _monitoringGraphSize;

	private bool _monitoring;

	private int _monitoringUpdateInterval;

	private MonitoringUpdateIntervalTimeUnit _monitoringUpdateIntervalUnit;

	private int _graphUpdateInterval;

	private MonitoringUpdateIntervalTimeUnit _graphUpdateIntervalUnit;

	private AppRenderMode _renderMode;

	private string _selectedComponentUsage;

	private bool _allowSolronorUpload;

	private SkinEnum _skin;

	private MonitoringDisplayModeEnum _testingAreaDisplayMode;

	private int _version;

	private int _windowTop;

	private int _windowLeft;

	private int _windowWidth;

	private int _windowHeight;

	private bool _isWindowMaximized;

	private bool _isMonitoringExpanded;

	private List<SensorEntry> _enabledTemperatureSensors;

	private List<SensorEntry> _enabledVoltageSensors;

	private List<SensorEntry> _enabledFanSensors;

	private List<SensorEntry> _enabledPowerSensors;

	private List<SensorEntry> _enabledCurrentSensors;

	private List<SensorEntry> _enabledFrequencySensors;

	private List<SensorEntry> _enabledUsageSensors;

	private List<SensorEntry> _enabledOtherSensors;

	private int _temperatureAlertValue;

	private bool _isTemperatureAlertValueEnabled;

	private string _language;

	private int _selectedMonitoringIndex;

	private AreaEnum _selectedArea;

	private VersionUpdateCheckType _checkForUpdates;

	private string _saveReportPath;

	private string _saveScreenshotPath;

	private string _motherboardName;

	private SensorClass _testingAreaSensorClass;

	private SensorFilterViewModel _testingAreaTableConfig;

	private SensorClass _monitoringAreaSensorClass;

	private MonitoringDisplayModeEnum _monitoringAreaDisplayMode;

	private SensorFilterViewModel _monitoringAreaTableConfig;

	private bool _stopOnError;

	private bool _stopOnWheaError;

	private TestType _selectedBenchmark;

	private bool _monitoringEcEnable;

	private bool _monitoringSmBusEnable;

	private bool _monitoringGpuI2CEnable;

	private bool _monitoringDriveScanEnable;

	private bool _monitoringCsmiSasEnable;

	private bool _monitoringImeEnable;

	private bool _monitoringCorsairAsetekEnable;

	private bool _monitoringDebugModeEnable;

	private int _licenseExpirationWarningLastDisplay;

	private LandaraScheduleDto _customSchedule;

	private LandaraScheduleDto _stabilityCertificateSchedule;

	private ITestConfig2 _benchSchedulePeriod;
}
