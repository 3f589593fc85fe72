/*
 * Test configuration holding a duration, an infinite flag, a version string and the selected
 * TestType. It has one settable config object per test kind: CPU Landara, Linpack, memory, GPU
 * Unreal, VRAM, power supply, CPU and memory benchmark, and GPU 3D.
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

public interface ITestConfig2 : INotifyPropertyChanged
{
    TimeSpan Duration { get; set; }
    string Version { get; }
    bool IsInfinite { get; set; }

    TestType TestType { get; set; }
    CpuLandaraConfig CpuLandaraConfig { get; set; }
    CpuLinpackConfig CpuLinpackConfig { get; set; }
    MemoryConfig MemoryConfig { get; set; }
    GpuUnrealConfig GpuUnrealConfig { get; set; }
    VramConfig VramConfig { get; set; }
    PowerSupplyConfig PowerSupplyConfig { get; set; }
    CpuBenchmarkConfig CpuBenchmarkConfig { get; set; }
    MemoryBenchmarkConfig MemoryBenchmarkConfig { get; set; }
    Gpu3dConfig Gpu3dConfig { get; set; }

    /// <summary>
    /// Returns an ITestConfig, which is a different interface from this one.
    /// </summary>
    ITestConfig CreateRunSnapshot();
}
