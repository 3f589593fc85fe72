/*
 * Declares an interface combining ComponentOverviewViewModel2 and INotifyPropertyChanged, adding
 * no members.
 */
using System.ComponentModel;

public interface CpuOverviewViewModel : ComponentOverviewViewModel2, INotifyPropertyChanged
{
}
