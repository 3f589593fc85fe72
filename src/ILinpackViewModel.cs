using GarteVio.Data.Tests.Linpack;

/// <summary>
/// Property collection filled from a Linpack test result.
/// </summary>
public interface ILinpackViewModel : IPropertyCollection, System.ComponentModel.INotifyPropertyChanged
{
    void SetResult(CpuLinpackTestResult result);
}
