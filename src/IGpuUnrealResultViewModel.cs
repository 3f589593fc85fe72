/// <summary>
/// A property collection view model populated from a GPU Unreal test result.
/// </summary>
public interface IGpuUnrealResultViewModel : IPropertyCollection, System.ComponentModel.INotifyPropertyChanged
{
    void SetTestResult(GarteVio.Data.Tests.GpuUnreal.GpuUnrealTestResult p0);
}
