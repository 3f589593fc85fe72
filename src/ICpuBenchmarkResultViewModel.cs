/// <summary>
/// A property collection view model that is filled from a CPU benchmark result through SetResult.
/// </summary>
public interface ICpuBenchmarkResultViewModel : IPropertyCollection, System.ComponentModel.INotifyPropertyChanged
{
    void SetResult(GarteVio.Data.Tests.CpuBench.CpuBenchmarkTestResult p0);
}
