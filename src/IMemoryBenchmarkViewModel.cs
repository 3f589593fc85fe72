/*
 * Bindable memory benchmark settings in which title and tooltip strings label the read, write and
 * combined choices of MemoryBenchmarkType. Both that type and the whole Config are settable.
 */
using System.ComponentModel;

using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Data.Tests.MemoryBench;

public interface IMemoryBenchmarkViewModel : IBenchToRunViewModel, INotifyPropertyChanged
{
    string MemoryBenchTypeTitle { get; }

    string MemoryBenchTypeToolTip { get; }

    string MemoryBenchTypeRead { get; }

    string MemoryBenchTypeReadToolTip { get; }

    string MemoryBenchTypeWrite { get; }

    string MemoryBenchTypeWriteToolTip { get; }

    string MemoryBenchTypeCombined { get; }

    string MemoryBenchTypeCombinedToolTip { get; }

    MemoryBenchmarkType BenchmarkType { get; set; }

    MemoryBenchmarkConfig Config { get; set; }
}
