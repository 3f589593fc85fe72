/*
 * Bindable schedule period: a duration or infinite flag, a TestType, nine settable config
 * properties, and CreateTestConfig, whose Placeholder result has the same type that ITest.Prepare
 * takes.
 */
using System;
using System.ComponentModel;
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

public interface ITestSchedulePeriod : INotifyPropertyChanged
{
    TimeSpan Duration { get; set; }

    string Version { get; }

    bool IsInfinite { get; set; }

    TestType TestType { get; set; }

    /// <summary>
    /// All nine config properties are settable side by side; the contract alone does not tie any of
    /// them to TestType.
    /// </summary>
    CpuLandaraConfig CpuLandaraConfig { get; set; }

    CpuLinpackConfig CpuLinpackConfig { get; set; }

    MemoryConfig MemoryConfig { get; set; }

    GpuUnrealConfig GpuUnrealConfig { get; set; }

    VramConfig VramConfig { get; set; }

    PowerSupplyConfig PowerSupplyConfig { get; set; }

    CpuBenchmarkConfig CpuBenchmarkConfig { get; set; }

    MemoryBenchmarkConfig MemoryBenchmarkConfig { get; set; }

    Gpu3dConfig Gpu3dConfig { get; set; }

    Placeholder CreateTestConfig();
}
