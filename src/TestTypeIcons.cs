/*
 * Maps each test type to the icon shown for it. CpuLandara, CpuLinpack and CpuBenchmark use Cpu.
 * Gpu3D, GpuUnreal and Vram use Gpu. Memtest and MemoryBenchmark use Memory. PowerSupply and
 * MonitoringOnly each have their own icon.
 */
using System;
using GarteVio.Models.Tests;
using GarteVio.Providers.Icons;

public static class TestTypeIcons
{
    public static LandaraPackIconKind ToIconKind(this TestType testType)
    {
        switch (testType)
        {
            case TestType.CpuLandara:
                return LandaraPackIconKind.Cpu;
            case TestType.CpuLinpack:
                return LandaraPackIconKind.Cpu;
            case TestType.Memtest:
                return LandaraPackIconKind.Memory;
            case TestType.Gpu3D:
                return LandaraPackIconKind.Gpu;
            case TestType.GpuUnreal:
                return LandaraPackIconKind.Gpu;
            case TestType.Vram:
                return LandaraPackIconKind.Gpu;
            case TestType.PowerSupply:
                return LandaraPackIconKind.PowerSupply;
            case TestType.MonitoringOnly:
                return LandaraPackIconKind.Magnifier;
            case TestType.CpuBenchmark:
                return LandaraPackIconKind.Cpu;
            case TestType.MemoryBenchmark:
                return LandaraPackIconKind.Memory;
            default:
                // Any value not listed, such as a newly added enum member, throws
                // ArgumentOutOfRangeException carrying that value.
                throw new ArgumentOutOfRangeException(nameof(testType), testType, null);
        }
    }
}
