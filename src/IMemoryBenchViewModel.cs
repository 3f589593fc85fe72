/// <summary>
/// Memory benchmark settings view model holding a MemoryBenchmarkConfig and the selected mode:
/// read, write or combined. It also supplies a title and a tooltip for each mode choice.
/// </summary>
public interface IMemoryBenchViewModel : BenchmarkConfigViewModel, System.ComponentModel.INotifyPropertyChanged
{
    GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType BenchmarkType { get; set; }
    GarteVio.Data.Tests.MemoryBench.MemoryBenchmarkConfig Config { get; set; }
    string MemoryBenchTypeTitle { get; }
    string MemoryBenchTypeToolTip { get; }
    
    string MemoryBenchTypeRead { get; }
    
    string MemoryBenchTypeReadToolTip { get; }
    
    string MemoryBenchTypeWrite { get; }
    
    string MemoryBenchTypeWriteToolTip { get; }
    
    string MemoryBenchTypeCombined { get; }
    
    string MemoryBenchTypeCombinedToolTip { get; }
}
