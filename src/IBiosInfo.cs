/// <summary>
/// Adds BIOS version and date strings to a component overview view model.
/// </summary>
public interface IBiosInfo : ComponentOverviewViewModel2, System.ComponentModel.INotifyPropertyChanged
{
    string BiosVersion { get; }
    
    string BiosDate { get; }
}
