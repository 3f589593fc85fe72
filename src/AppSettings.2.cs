/*
 * Holds the application's user preferences: window placement, monitoring and testing layout,
 * enabled sensor lists, update intervals, an alert threshold, save folders, hardware-monitoring
 * switches and two schedules. The constructor gives every property a default. ValidateSettings
 * later checks an instance against REQUIRED_FILE_VERSION and repairs null or out-of-range values
 * in place, so the same object is mutated rather than replaced. A subset of setters goes through
 * the base class helpers SetStruct or SetField, while the rest write their field directly. No call
 * order is enforced, but a list, schedule or path that a caller sets to null stays null until
 * ValidateSettings runs.
 */
using System;
using System.Collections.Generic;
using GarteVio.Data.Settings;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Schedule;
using GarteVio.Models.StabilityCertificate;
using GarteVio.Models.SysInfo;
using GarteVio.Models.Tests;
using GarteVio.Models.VersionUpdate;

/// <summary>
/// Derives from NotifyPropertyChangedBase. Its SetStruct and SetField helpers are used only by the
/// two interval values and their units, the four size strings, Monitoring, SelectedComponentUsage,
/// TestingAreaDisplayMode, RenderMode, the upload flag and Skin.
/// </summary>
public sealed class AppSettings : NotifyPropertyChangedBase
{
    /// <summary>
    /// The only Version value ValidateSettings accepts. The constructor copies it into Version, so
    /// a freshly built instance passes that check. Nothing else writes this field.
    /// </summary>
    private readonly int REQUIRED_FILE_VERSION = 1100;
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
    /// <summary>
    /// Eight lists of GpuInfoSnapshot, one per sensor category. Both the constructor and
    /// ValidateSettings leave each one non-null, and empty by default.
    /// </summary>
    private List<GpuInfoSnapshot> _enabledTemperatureSensors;
    private List<GpuInfoSnapshot> _enabledVoltageSensors;
    private List<GpuInfoSnapshot> _enabledFanSensors;
    private List<GpuInfoSnapshot> _enabledPowerSensors;
    private List<GpuInfoSnapshot> _enabledCurrentSensors;
    private List<GpuInfoSnapshot> _enabledFrequencySensors;
    private List<GpuInfoSnapshot> _enabledUsageSensors;
    private List<GpuInfoSnapshot> _enabledOtherSensors;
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
    private SensorClass _monitoringAreaSensorClass;
    private MonitoringDisplayModeEnum _monitoringAreaDisplayMode;
    private SensorFilterSettings _testingAreaTableConfig;
    private SensorFilterSettings _monitoringAreaTableConfig;
    private TestType _selectedBenchmark;
    private bool _stopOnError;
    private bool _stopOnWheaError;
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
    /// <summary>
    /// The only schedule field without a default: it stays null after construction, and
    /// ValidateSettings does not fill it.
    /// </summary>
    private ITestSchedulePeriod _benchSchedulePeriod;

    /// <summary>
    /// Assigns every default through the property setter, so the helper-backed properties pass
    /// through SetStruct or SetField here as well. The default height of 900 differs from the 850
    /// that ValidateSettings uses when it repairs a small height.
    /// </summary>
    public AppSettings()
    {
        Version = REQUIRED_FILE_VERSION;
        WindowTop = 50;
        WindowLeft = 50;
        WindowWidth = 1525;
        WindowHeight = 900;
        IsWindowMaximized = false;
        IsMonitoringExpanded = true;
        EnabledTemperatureSensors = new List<GpuInfoSnapshot>();
        EnabledVoltageSensors = new List<GpuInfoSnapshot>();
        EnabledFanSensors = new List<GpuInfoSnapshot>();
        EnabledPowerSensors = new List<GpuInfoSnapshot>();
        EnabledCurrentSensors = new List<GpuInfoSnapshot>();
        EnabledFrequencySensors = new List<GpuInfoSnapshot>();
        EnabledUsageSensors = new List<GpuInfoSnapshot>();
        EnabledOtherSensors = new List<GpuInfoSnapshot>();
        TemperatureAlertValue = 90;
        IsTemperatureAlertValueEnabled = false;
        CheckForUpdates = VersionUpdateCheckType.Stable;
        Language = "en";
        // "*" is WPF star sizing: the grid column takes a proportional share of the remaining
        // space. With every pane at "*", panes in the same grid start with equal shares.
        MonitoringTableSize = "*";
        MonitoringGraphSize = "*";
        TestingGraphSize = "*";
        TestingTableSize = "*";
        SelectedMonitoringIndex = 0;
        SelectedArea = AreaEnum.TestingArea;
        // Both save folders start at the user's Documents folder. ValidateSettings falls back to
        // that same folder when a stored path is null or no longer exists.
        SaveScreenshotPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        SaveReportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        MotherboardName = string.Empty;
        // A free-form label rather than an enum, so ValidateSettings never checks it.
        SelectedComponentUsage = "Core Usage (Max)";
        // A value of 2 with the Seconds unit means 2000 ms, which lies inside the 500–10000 ms
        // window that ValidateSettings enforces.
        MonitoringUpdateInterval = 2;
        MonitoringUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Seconds;
        GraphUpdateInterval = 2;
        GraphUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Seconds;
        TestingAreaDisplayMode = MonitoringDisplayModeEnum.TableAndGraph;
        TestingAreaSensorClass = SensorClass.Temperature;
        TestingAreaTableConfig = new SensorFilterSettings();
        Monitoring = true;
        MonitoringAreaDisplayMode = MonitoringDisplayModeEnum.TableAndGraph;
        MonitoringAreaSensorClass = SensorClass.Temperature;
        MonitoringAreaTableConfig = new SensorFilterSettings();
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

        // Created here without Periods, unlike the replacement built in ValidateSettings, which
        // adds one default SchedulePeriodDto.
        CustomSchedule = new LandaraScheduleDto
        {
            ScheduleType = LandaraScheduleType.Custom
        };

        // Defaults to the Cpu certificate type. ValidateSettings rebuilds the same shape if this
        // becomes null.
        StabilityCertificateSchedule = new LandaraScheduleDto
        {
            ScheduleType = LandaraScheduleType.StabilityCertificate,
            StabilityCertificateType = StabilityCertificateType.Cpu
        };
    }

    /// <summary>
    /// Application version
    /// </summary>
    public int Version
    {
        get => _version;
        set => _version = value;
    }

    /// <summary>
    /// Distance from top of screen in pixels
    /// </summary>
    public int WindowTop
    {
        get => _windowTop;
        set => _windowTop = value;
    }

    /// <summary>
    /// Distance from left of screen in pixels
    /// </summary>
    public int WindowLeft
    {
        get => _windowLeft;
        set => _windowLeft = value;
    }

    /// <summary>
    /// Window width in pixels
    /// </summary>
    public int WindowWidth
    {
        get => _windowWidth;
        set => _windowWidth = value;
    }

    /// <summary>
    /// Window height in pixels
    /// </summary>
    public int WindowHeight
    {
        get => _windowHeight;
        set => _windowHeight = value;
    }

    /// <summary>
    /// Is window maximized
    /// </summary>
    public bool IsWindowMaximized
    {
        get => _isWindowMaximized;
        set => _isWindowMaximized = value;
    }

    /// <summary>
    /// Is extended monitoring panel opened
    /// </summary>
    public bool IsMonitoringExpanded
    {
        get => _isMonitoringExpanded;
        set => _isMonitoringExpanded = value;
    }

    /// <summary>
    /// List of enabled temperature sensors
    /// </summary>
    public List<GpuInfoSnapshot> EnabledTemperatureSensors
    {
        get => _enabledTemperatureSensors;
        set => _enabledTemperatureSensors = value;
    }

    /// <summary>
    /// List of enabled voltage sensors
    /// </summary>
    public List<GpuInfoSnapshot> EnabledVoltageSensors
    {
        get => _enabledVoltageSensors;
        set => _enabledVoltageSensors = value;
    }

    /// <summary>
    /// List of enabled fan sensors
    /// </summary>
    public List<GpuInfoSnapshot> EnabledFanSensors
    {
        get => _enabledFanSensors;
        set => _enabledFanSensors = value;
    }

    /// <summary>
    /// List of enabled power sensors
    /// </summary>
    public List<GpuInfoSnapshot> EnabledPowerSensors
    {
        get => _enabledPowerSensors;
        set => _enabledPowerSensors = value;
    }

    /// <summary>
    /// List of enabled current sensors
    /// </summary>
    public List<GpuInfoSnapshot> EnabledCurrentSensors
    {
        get => _enabledCurrentSensors;
        set => _enabledCurrentSensors = value;
    }

    /// <summary>
    /// List of enabled frequency sensors
    /// </summary>
    public List<GpuInfoSnapshot> EnabledFrequencySensors
    {
        get => _enabledFrequencySensors;
        set => _enabledFrequencySensors = value;
    }

    /// <summary>
    /// List of enabled usage sensors
    /// </summary>
    public List<GpuInfoSnapshot> EnabledUsageSensors
    {
        get => _enabledUsageSensors;
        set => _enabledUsageSensors = value;
    }

    /// <summary>
    /// List of enabled other sensors
    /// </summary>
    public List<GpuInfoSnapshot> EnabledOtherSensors
    {
        get => _enabledOtherSensors;
        set => _enabledOtherSensors = value;
    }

    /// <summary>
    /// Monitoring table update interval
    /// </summary>
    public int MonitoringUpdateInterval
    {
        get => _monitoringUpdateInterval;
        // Goes through SetStruct, unlike most neighbouring setters. ValidateSettings calls this
        // setter when it clamps the interval.
        set => SetStruct(ref _monitoringUpdateInterval, value);
    }

    /// <summary>
    /// ValidateSettings reads only Milliseconds as milliseconds. Any other unit is treated as
    /// seconds and multiplied by 1000.
    /// </summary>
    public MonitoringUpdateIntervalTimeUnit MonitoringUpdateIntervalUnit
    {
        get => _monitoringUpdateIntervalUnit;
        set => SetStruct(ref _monitoringUpdateIntervalUnit, value);
    }

    /// <summary>
    /// Paired with GraphUpdateIntervalUnit. ValidateSettings clamps it by the same rules as the
    /// monitoring interval, but independently of it.
    /// </summary>
    public int GraphUpdateInterval
    {
        get => _graphUpdateInterval;
        set => SetStruct(ref _graphUpdateInterval, value);
    }

    /// <summary>
    /// Graph update interval
    /// </summary>
    public MonitoringUpdateIntervalTimeUnit GraphUpdateIntervalUnit
    {
        get => _graphUpdateIntervalUnit;
        set => SetStruct(ref _graphUpdateIntervalUnit, value);
    }

    /// <summary>
    /// Temperature alert value in monitoring table
    /// </summary>
    public int TemperatureAlertValue
    {
        get => _temperatureAlertValue;
        set => _temperatureAlertValue = value;
    }

    /// <summary>
    /// Is temperature alert enabled in monitoring table
    /// </summary>
    public bool IsTemperatureAlertValueEnabled
    {
        get => _isTemperatureAlertValueEnabled;
        set => _isTemperatureAlertValueEnabled = value;
    }

    /// <summary>
    /// Interface language
    /// </summary>
    public string Language
    {
        get => _language;
        set => _language = value;
    }

    /// <summary>
    /// Monitoring table width in grid widget
    /// </summary>
    public string MonitoringTableSize
    {
        get => _monitoringTableSize;
        // Stored as a GridLength string. ValidateSettings resets it to "*" if GridLengthConverter
        // cannot parse it.
        set => SetField(ref _monitoringTableSize, value);
    }

    /// <summary>
    /// Monitoring graph width in grid widget
    /// </summary>
    public string MonitoringGraphSize
    {
        get => _monitoringGraphSize;
        // ValidateSettings does not parse this value, so any stored string is kept as it is.
        set => SetField(ref _monitoringGraphSize, value);
    }

    /// <summary>
    /// Monitoring area open flag
    /// </summary>
    public bool Monitoring
    {
        get => _monitoring;
        set => SetStruct(ref _monitoring, value);
    }

    /// <summary>
    /// Testing graph width in grid widget
    /// </summary>
    public string TestingGraphSize
    {
        get => _testingGraphSize;
        // Parsed by ValidateSettings and reset to "*" on failure, like MonitoringTableSize.
        set => SetField(ref _testingGraphSize, value);
    }

    /// <summary>
    /// Testing table width in grid widget
    /// </summary>
    public string TestingTableSize
    {
        get => _testingTableSize;
        // ValidateSettings does not parse this value, unlike TestingGraphSize.
        set => SetField(ref _testingTableSize, value);
    }

    /// <summary>
    /// Index of selectedItem in monitoring tabControl
    /// </summary>
    public int SelectedMonitoringIndex
    {
        get => _selectedMonitoringIndex;
        set => _selectedMonitoringIndex = value;
    }

    public AreaEnum SelectedArea
    {
        get => _selectedArea;
        set => _selectedArea = value;
    }

    /// <summary>
    /// Check for updates setting
    /// </summary>
    public VersionUpdateCheckType CheckForUpdates
    {
        get => _checkForUpdates;
        set => _checkForUpdates = value;
    }

    /// <summary>
    /// Last selected path for report save and load
    /// </summary>
    public string SaveReportPath
    {
        get => _saveReportPath;
        set => _saveReportPath = value;
    }

    /// <summary>
    /// Last selected path for screenshot save
    /// </summary>
    public string SaveScreenshotPath
    {
        get => _saveScreenshotPath;
        set => _saveScreenshotPath = value;
    }

    /// <summary>
    /// Last known motherboard name
    /// </summary>
    public string MotherboardName
    {
        get => _motherboardName;
        set => _motherboardName = value;
    }

    public string SelectedComponentUsage
    {
        get => _selectedComponentUsage;
        set => SetField(ref _selectedComponentUsage, value);
    }

    public MonitoringDisplayModeEnum TestingAreaDisplayMode
    {
        get => _testingAreaDisplayMode;
        set => SetStruct(ref _testingAreaDisplayMode, value);
    }

    public SensorClass TestingAreaSensorClass
    {
        get => _testingAreaSensorClass;
        set => _testingAreaSensorClass = value;
    }

    public SensorFilterSettings TestingAreaTableConfig
    {
        get => _testingAreaTableConfig;
        set => _testingAreaTableConfig = value;
    }

    public SensorClass MonitoringAreaSensorClass
    {
        get => _monitoringAreaSensorClass;
        set => _monitoringAreaSensorClass = value;
    }

    public MonitoringDisplayModeEnum MonitoringAreaDisplayMode
    {
        get => _monitoringAreaDisplayMode;
        // Plain assignment, whereas TestingAreaDisplayMode goes through SetStruct.
        set => _monitoringAreaDisplayMode = value;
    }

    public SensorFilterSettings MonitoringAreaTableConfig
    {
        get => _monitoringAreaTableConfig;
        set => _monitoringAreaTableConfig = value;
    }

    public AppRenderMode RenderMode
    {
        get => _renderMode;
        set => SetStruct(ref _renderMode, value);
    }

    public bool StopOnError
    {
        get => _stopOnError;
        set => _stopOnError = value;
    }

    public bool StopOnWheaError
    {
        get => _stopOnWheaError;
        set => _stopOnWheaError = value;
    }

    public TestType SelectedBenchmark
    {
        get => _selectedBenchmark;
        set => _selectedBenchmark = value;
    }

    public bool MonitoringEcEnable
    {
        get => _monitoringEcEnable;
        set => _monitoringEcEnable = value;
    }

    public bool MonitoringSmBusEnable
    {
        get => _monitoringSmBusEnable;
        set => _monitoringSmBusEnable = value;
    }

    public bool MonitoringGpuI2CEnable
    {
        get => _monitoringGpuI2CEnable;
        set => _monitoringGpuI2CEnable = value;
    }

    public bool MonitoringDriveScanEnable
    {
        get => _monitoringDriveScanEnable;
        set => _monitoringDriveScanEnable = value;
    }

    public bool MonitoringCsmiSasEnable
    {
        get => _monitoringCsmiSasEnable;
        set => _monitoringCsmiSasEnable = value;
    }

    public bool MonitoringImeEnable
    {
        get => _monitoringImeEnable;
        set => _monitoringImeEnable = value;
    }

    public bool MonitoringCorsairAsetekEnable
    {
        get => _monitoringCorsairAsetekEnable;
        set => _monitoringCorsairAsetekEnable = value;
    }

    public bool MonitoringDebugModeEnable
    {
        get => _monitoringDebugModeEnable;
        set => _monitoringDebugModeEnable = value;
    }

    /// <summary>
    /// File upload to solronor enabled
    /// </summary>
    public bool AllowSolronorUpload
    {
        get => _allowSolronorUpload;
        set => SetStruct(ref _allowSolronorUpload, value);
    }

    /// <summary>
    /// UI graphical skin
    /// </summary>
    public SkinEnum Skin
    {
        get => _skin;
        set => SetStruct(ref _skin, value);
    }

    public int LicenseExpirationWarningLastDisplay
    {
        get => _licenseExpirationWarningLastDisplay;
        set => _licenseExpirationWarningLastDisplay = value;
    }

    public LandaraScheduleDto CustomSchedule
    {
        get => _customSchedule;
        set => _customSchedule = value;
    }

    public LandaraScheduleDto StabilityCertificateSchedule
    {
        get => _stabilityCertificateSchedule;
        set => _stabilityCertificateSchedule = value;
    }

    public ITestSchedulePeriod BenchSchedulePeriod
    {
        get => _benchSchedulePeriod;
        set => _benchSchedulePeriod = value;
    }

    /// <summary>
    /// Validate settings and set default values
    /// </summary>
    /// <returns>True-Validation OK</returns>
    public bool ValidateSettings()
    {
        // Returns false on a version mismatch or when any step throws. After a throw, repairs
        // already made before the failing step stay applied.
        try
        {
            _ = Enum.GetNames(typeof(DeviceType)).Length != 0;
            _ = Enum.GetNames(typeof(SensorClass)).Length != 0;

            // Checked before any repair, so a mismatched instance comes back unchanged. The caller
            // gets the same false as for an exception.
            if (REQUIRED_FILE_VERSION != Version) return false;
            // Only negative coordinates are reset, to 50. Zero and any positive value are kept,
            // even if it lies off-screen.
            if (WindowTop < 0)
                WindowTop = 50;
            if (WindowLeft < 0)
                WindowLeft = 50;
            // Sizes below 300 px are reset: width to 1525, height to 850. A stored 0 x 0, for
            // example, becomes 1525 x 850, while 300 x 300 is kept.
            if (WindowWidth < 300)
                WindowWidth = 1525;
            if (WindowHeight < 300)
                WindowHeight = 850;

            // Each null sensor list is replaced with an empty one. Lists that already exist are
            // not inspected, so their entries stay as stored.
            if (EnabledTemperatureSensors == null)
                EnabledTemperatureSensors = new List<GpuInfoSnapshot>();
            if (EnabledVoltageSensors == null)
                EnabledVoltageSensors = new List<GpuInfoSnapshot>();
            if (EnabledFanSensors == null)
                EnabledFanSensors = new List<GpuInfoSnapshot>();
            if (EnabledPowerSensors == null)
                EnabledPowerSensors = new List<GpuInfoSnapshot>();
            if (EnabledCurrentSensors == null)
                EnabledCurrentSensors = new List<GpuInfoSnapshot>();
            if (EnabledFrequencySensors == null)
                EnabledFrequencySensors = new List<GpuInfoSnapshot>();
            if (EnabledUsageSensors == null)
                EnabledUsageSensors = new List<GpuInfoSnapshot>();
            if (EnabledOtherSensors == null)
                EnabledOtherSensors = new List<GpuInfoSnapshot>();

            // Only a negative threshold resets to 90. Zero is kept as a valid value.
            if (TemperatureAlertValue < 0)
                TemperatureAlertValue = 90;
            // Accepts 0 to 7 inclusive. For example, 8 or -1 both become 0.
            if (SelectedMonitoringIndex < 0 || SelectedMonitoringIndex > 7)
                SelectedMonitoringIndex = 0;


            // Converts to milliseconds: Milliseconds keeps the number, and any other unit
            // multiplies it by 1000. For example, 2 Seconds gives 2000 ms and passes both checks
            // unchanged.
            var updateIntervalMs = MonitoringUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? MonitoringUpdateInterval : MonitoringUpdateInterval * 1000;
            // Anything under 500 ms is raised to exactly 500 Milliseconds. For example, 200
            // Milliseconds or 0 Seconds both become 500 Milliseconds.
            if (updateIntervalMs < 500)
            {
                MonitoringUpdateInterval = 500;
                MonitoringUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Milliseconds;
            }

            // Uses the millisecond value computed before the clamp above. No value is both under
            // 500 and over 10000, so at most one branch runs. For example, 30 Seconds is 30000 ms
            // and becomes 10 Seconds.
            if (updateIntervalMs > 10000)
            {
                MonitoringUpdateInterval = 10;
                MonitoringUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Seconds;
            }
            
            // Same conversion and clamping as the monitoring interval, applied to the graph
            // interval.
            var graphUpdateIntervalMs = GraphUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? GraphUpdateInterval : GraphUpdateInterval * 1000;
            if (graphUpdateIntervalMs < 500)
            {
                GraphUpdateInterval = 500;
                GraphUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Milliseconds;
            }

            if (graphUpdateIntervalMs > 10000)
            {
                GraphUpdateInterval = 10;
                GraphUpdateIntervalUnit = MonitoringUpdateIntervalTimeUnit.Seconds;
            }

            // A null path, or one that no longer names an existing directory, falls back to
            // Documents. Directory.Exists returns false rather than throwing for an empty or
            // malformed string.
            if (SaveScreenshotPath == null || !System.IO.Directory.Exists(SaveScreenshotPath))
                SaveScreenshotPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (SaveReportPath == null || !System.IO.Directory.Exists(SaveReportPath))
                SaveReportPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            // A null custom schedule is rebuilt with the Custom type and one default period. A
            // non-null schedule is not inspected, so an empty Periods list is kept.
            if (CustomSchedule == null)
                CustomSchedule = new LandaraScheduleDto
                {
                    ScheduleType = LandaraScheduleType.Custom,
                    Periods = new List<SchedulePeriodDto>
                    {
                        new SchedulePeriodDto()
                    }
                };

            if (StabilityCertificateSchedule == null)
                StabilityCertificateSchedule = new LandaraScheduleDto
                {
                    ScheduleType = LandaraScheduleType.StabilityCertificate,
                    StabilityCertificateType = StabilityCertificateType.Cpu
                };

            // WPF's GridLengthConverter accepts forms such as "*", "2*", "Auto" or a pixel number.
            // It is used here only to test whether a value parses, and the converted result is not
            // kept.
            var converter = new System.Windows.GridLengthConverter();

            // Each parse has its own try block. A bad size therefore resets just that value to "*"
            // and validation continues, instead of reaching the outer catch and returning false.
            try
            {
                converter.ConvertFromString(MonitoringTableSize);
            }
            catch
            {
                MonitoringTableSize = "*";
            }

            try
            {
                converter.ConvertFromString(TestingGraphSize);
            }
            catch
            {
                TestingGraphSize = "*";
            }

            // Reached only when the version matched and no step threw.
            return true;
        }
        catch
        {
            return false;
        }
    }
}
