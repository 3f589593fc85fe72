/*
 * Stores one test run's settings: a duration, an infinite-run flag, the selected TestType, a
 * separate config object for each test kind it covers, and the application version. The
 * constructor fills every config with a fresh default and selects CpuLandara. After JSON
 * deserialization, RestoreDefaultConfigs replaces any config that is still null. TestConfig
 * returns the config matching the current TestType, so changing TestType switches which config
 * callers see without discarding the others.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.Tests;

public sealed class TestProfile : NotifyPropertyChangedBase, ITestSchedulePeriod, INotifyPropertyChanged {
    public TestProfile() {
        CpuLandaraConfig = new CpuLandaraConfig();
        CpuLinpackConfig = new CpuLinpackConfig();
        Gpu3dConfig = new Gpu3dConfig();
        GpuUnrealConfig = new GpuUnrealConfig();
        MemoryConfig = new MemoryConfig();
        VramConfig = new VramConfig();
        PowerSupplyConfig = new PowerSupplyConfig();
        CpuBenchmarkConfig = new CpuBenchmarkConfig();
        MemoryBenchmarkConfig = new MemoryBenchmarkConfig();
        MonitoringOnlyConfig = new DefaultSettingsModel();
        Duration = TimeSpan.FromMinutes(30);
        IsInfinite = true;
        // The field is written directly, so no base-class setter runs during construction.
        _testType = TestType.CpuLandara;
        // The setter is private, so after construction only Json.NET, through the JsonProperty
        // attribute, can replace this value.
        Version =  AppInfo.Version;
    }

    private TestType _testType;
    private TimeSpan _duration;
    private bool _isInfinite;
    private string _version;

    public TimeSpan Duration { get => _duration; set => SetStruct(ref _duration, value); }

    /// <summary>
    /// Required.Always makes Json.NET throw when a profile's JSON lacks Version or holds null for
    /// it.
    /// </summary>
    [JsonProperty(Required = Required.Always)]
    public string Version { get => _version; private set => _version = value; }

    public bool IsInfinite { get => _isInfinite; set => SetStruct(ref _isInfinite, value); }

    public TestType TestType { get => _testType; set => SetStruct(ref _testType, value); }

    public CpuLandaraConfig CpuLandaraConfig { get; set; }
    public CpuLinpackConfig CpuLinpackConfig { get; set; }
    public MemoryConfig MemoryConfig { get; set; }
    public Gpu3dConfig Gpu3dConfig { get; set; }
    public GpuUnrealConfig GpuUnrealConfig { get; set; }
    public VramConfig VramConfig { get; set; }
    public PowerSupplyConfig PowerSupplyConfig { get; set; }
    public CpuBenchmarkConfig CpuBenchmarkConfig { get; set; }
    public MemoryBenchmarkConfig MemoryBenchmarkConfig { get; set; }
    /// <summary>
    /// Excluded from JSON, so a loaded profile keeps the DefaultSettingsModel that its constructor
    /// created.
    /// </summary>
    [JsonIgnore]
    public DefaultSettingsModel MonitoringOnlyConfig { get; set; }

    /// <summary>
    /// Computed from TestType and not serialized. It returns the stored instance, so edits made
    /// through it stay in the profile. A TestType without a case throws
    /// ArgumentOutOfRangeException, so a new test kind needs a case here.
    /// </summary>
    [JsonIgnore]
    public Placeholder TestConfig {
        get {
            switch(TestType) {
                case TestType.CpuLandara:
                    return CpuLandaraConfig;
                case TestType.CpuLinpack:
                    return CpuLinpackConfig;
                case TestType.Memtest:
                    return MemoryConfig;
                case TestType.Gpu3D:
                    return Gpu3dConfig;
                case TestType.GpuUnreal:
                    return GpuUnrealConfig;
                case TestType.Vram:
                    return VramConfig;
                case TestType.PowerSupply:
                    return PowerSupplyConfig;
                case TestType.MonitoringOnly:
                    return MonitoringOnlyConfig;
                case TestType.CpuBenchmark:
                    return CpuBenchmarkConfig;
                case TestType.MemoryBenchmark:
                    return MemoryBenchmarkConfig;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Json.NET calls this after populating the object. A config written as null in the JSON would
    /// overwrite the constructor's default, so each null config is replaced here; this keeps
    /// TestConfig from returning null.
    /// </summary>
    [OnDeserialized]
    internal void RestoreDefaultConfigs(StreamingContext context) {
        if (CpuLandaraConfig == null) {
            CpuLandaraConfig = new CpuLandaraConfig();
        }
        if (CpuLinpackConfig == null) {
            CpuLinpackConfig = new CpuLinpackConfig();
        }
        if (MemoryConfig == null) {
            MemoryConfig = new MemoryConfig();
        }
        if (Gpu3dConfig == null) {
            Gpu3dConfig = new Gpu3dConfig();
        }
        if (GpuUnrealConfig == null) {
            GpuUnrealConfig = new GpuUnrealConfig();
        }
        if (VramConfig == null) {
            VramConfig = new VramConfig();
        }
        if(PowerSupplyConfig == null) {
            PowerSupplyConfig = new PowerSupplyConfig();
        }
        if(MonitoringOnlyConfig == null) {
            MonitoringOnlyConfig = new DefaultSettingsModel();
        }
        if(CpuBenchmarkConfig == null) {
            CpuBenchmarkConfig = new CpuBenchmarkConfig();
        }
        if(MemoryBenchmarkConfig == null) {
            MemoryBenchmarkConfig = new MemoryBenchmarkConfig();
        }
    }

    /// <summary>
    /// Returns the same object as TestConfig, not a copy.
    /// </summary>
    public Placeholder CreateTestConfig() {
        return TestConfig;
    }
}
