using System.ComponentModel;
using MaterialDesignThemes.Wpf;

/// <summary>
/// Item showing an icon and a text value; Activate runs its action.
/// </summary>
public interface IDisplayItem : INotifyPropertyChanged
{
    PackIconKind IconKind { get; }

    string Value { get; }

    void Activate();
}
