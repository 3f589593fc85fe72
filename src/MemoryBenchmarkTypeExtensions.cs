/*
 * Maps each MemoryBenchmarkType to a fixed English display name; any value other than Read, Write
 * or Combined, such as an integer cast to the enum, throws ArgumentOutOfRangeException.
 */
using MemoryBenchmark = GarteVio.Data.Benchmark.MemoryBenchmark;
using System;

public static partial class MemoryBenchmarkTypeExtensions
{
    public static string GetDisplayName(this MemoryBenchmark.MemoryBenchmarkType value)
    {
        switch (value)
        {
            case MemoryBenchmark.MemoryBenchmarkType.Read:
                return "Read";
            case MemoryBenchmark.MemoryBenchmarkType.Write:
                return "Write";
            case MemoryBenchmark.MemoryBenchmarkType.Combined:
                return "Combined";
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }
}
