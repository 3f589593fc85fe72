/*
 * Interface joining ComponentOverviewViewModel2 and INotifyPropertyChanged without adding members.
 */
using System.ComponentModel;

public interface MemoryOverviewViewModel : ComponentOverviewViewModel2, INotifyPropertyChanged
{
}
