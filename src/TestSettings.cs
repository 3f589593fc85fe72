/*
 * Holds the persisted test setup, serialized with Json.NET: run length, whether to run without
 * end, the chosen test type, and one configuration object per test type. The constructor gives
 * every setting a default, OnDeserialized replaces configs the JSON set to null, and TestConfig
 * picks the configuration matching TestType, so callers get the active settings without switching
 * on the type themselves.
 */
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
using System;
using System.Runtime.Serialization;

public sealed class TestSettings : ViewModelBase, ITestConfig2
{
    private TimeSpan duration;
    private TestType testType;
    private bool isInfinite;

    public TestSettings()
    {
        CpuLandaraConfig = new CpuLandaraConfig();
        CpuLinpackConfig = new CpuLinpackConfig();
        Gpu3dConfig = new Gpu3dConfig();
        GpuUnrealConfig = new GpuUnrealConfig();
        MemoryConfig = new MemoryConfig();
        VramConfig = new VramConfig();
        PowerSupplyConfig = new PowerSupplyConfig();
        CpuBenchmarkConfig = new CpuBenchmarkConfig();
        MemoryBenchmarkConfig = new MemoryBenchmarkConfig();
        MonitoringOnlyConfig = new MonitoringConfig();
        // Defaults are a 30 minute duration, infinite running and the CpuLandara test; testType is
        // written through its field, so no change notification is raised for it here.
        Duration = new TimeSpan(0, 30, 0);
        IsInfinite = true;
        testType = TestType.CpuLandara;
        Version = Constants.TestStatVersion;
    }

    public TimeSpan Duration
    {
        get => duration;
        set => SetField(ref duration, value);
    }

    /// <summary>
    /// Json.NET fails deserialization when Version is absent from the JSON; the attribute also lets
    /// it assign the private setter.
    /// </summary>
    [JsonProperty(Required = Required.Always)]
    public string Version { get; private set; }

    public bool IsInfinite
    {
        get => isInfinite;
        set => SetField(ref isInfinite, value);
    }

    public TestType TestType
    {
        get => testType;
        set => SetField(ref testType, value);
    }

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
    /// Not persisted, so after loading it is the instance the constructor created.
    /// </summary>
    [JsonIgnore]
    public MonitoringConfig MonitoringOnlyConfig { get; set; }

    /// <summary>
    /// Returns the live config object rather than a copy; the cast on the first arm gives the
    /// switch the common type ITestConfig, and an undefined TestType value throws.
    /// </summary>
    [JsonIgnore]
    public ITestConfig TestConfig =>
        TestType switch
        {
            TestType.CpuLandara => (ITestConfig)CpuLandaraConfig,
            TestType.CpuLinpack => CpuLinpackConfig,
            TestType.Memtest => MemoryConfig,
            TestType.Gpu3D => Gpu3dConfig,
            TestType.GpuUnreal => GpuUnrealConfig,
            TestType.Vram => VramConfig,
            TestType.PowerSupply => PowerSupplyConfig,
            TestType.MonitoringOnly => MonitoringOnlyConfig,
            TestType.CpuBenchmark => CpuBenchmarkConfig,
            TestType.MemoryBenchmark => MemoryBenchmarkConfig,
            _ => throw new ArgumentOutOfRangeException()
        };

    /// <summary>
    /// Json.NET runs the constructor before filling properties, so omitted properties keep their
    /// defaults; only a property written as null in the JSON is left null and replaced here.
    /// </summary>
    [OnDeserialized]
    internal void OnDeserialized(StreamingContext context)
    {
        CpuLandaraConfig ??= new CpuLandaraConfig();
        CpuLinpackConfig ??= new CpuLinpackConfig();
        MemoryConfig ??= new MemoryConfig();
        Gpu3dConfig ??= new Gpu3dConfig();
        GpuUnrealConfig ??= new GpuUnrealConfig();
        VramConfig ??= new VramConfig();
        PowerSupplyConfig ??= new PowerSupplyConfig();
        MonitoringOnlyConfig ??= new MonitoringConfig();
        CpuBenchmarkConfig ??= new CpuBenchmarkConfig();
        MemoryBenchmarkConfig ??= new MemoryBenchmarkConfig();
    }

    /// <summary>
    /// Returns the same object as TestConfig, so later edits to these settings show up in what the
    /// caller received.
    /// </summary>
    public ITestConfig CreateRunSnapshot()
    {
        return TestConfig;
    }
}
