/*
 * Gives each test type a display label and says whether it is a benchmark; only CpuBenchmark and
 * MemoryBenchmark count as benchmarks.
 */
using System;
using GarteVio.Models.Tests;

public static class TestTypeExtensions
{
    public static string ToDisplayName (this TestType type)
    {
        switch (type)
        {
            case TestType.CpuLandara:
                return "CPU: LANDARA";
            case TestType.CpuLinpack:
                return "CPU: Linpack";
            case TestType.Memtest:
                return "Memtest";
            case TestType.Gpu3D:
                return "GPU: 3D";
            case TestType.GpuUnreal:
                return "GPU: Unreal";
            case TestType.Vram:
                return "VRAM";
            case TestType.PowerSupply:
                return "Power supply";
            case TestType.MonitoringOnly:
                return "Monitoring";
            case TestType.CpuBenchmark:
                return "CPU Benchmark";
            case TestType.MemoryBenchmark:
                return "Memory Benchmark";
            default:
                // Any test type without a case here throws instead of showing a blank name, so a
                // new enum member needs its own case.
                throw new ArgumentOutOfRangeException (nameof (type), type, null);
        }
    }
    
    public static bool IsBenchmark(this TestType type)
    {
        // Every other type, including MonitoringOnly, returns false.
        return type == TestType.CpuBenchmark || type == TestType.MemoryBenchmark;
    }
}
