/*
 * A named group of localized entries under a title icon. The entries sit in an
 * ObservableCollection, whose change notifications let a bound list follow additions and removals.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Providers.Icons;

public interface ITitledPropertyGroup : INotifyPropertyChanged
{
    LandaraPackIconKind TitleIcon { get; }
    string Name { get; }
    ObservableCollection<ILocalizedEntry> Properties { get; }
}
