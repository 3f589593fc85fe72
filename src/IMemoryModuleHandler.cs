/// <summary>
/// Component overview that is given a memory module info together with an integer index.
/// </summary>
public interface IMemoryModuleHandler : ComponentOverviewViewModel2, System.ComponentModel.INotifyPropertyChanged
{
    void SetModuleIndex(IMemoryModuleInfo p0, int p1);
}
