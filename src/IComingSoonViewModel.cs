/*
 * Change-notifying view model that exposes only a placeholder label.
 */
using System.ComponentModel;

public interface IComingSoonViewModel : INotifyPropertyChanged
{
    string ComingSoonLabel { get; }
}
