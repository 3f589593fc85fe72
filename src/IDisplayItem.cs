using System.ComponentModel;
using MaterialDesignThemes.Wpf;

/// <summary>
/// Item showing an icon and a text value; Refresh makes bindings read them again.
/// </summary>
public interface IDisplayItem : INotifyPropertyChanged
{
    PackIconKind IconKind { get; }

    string Value { get; }

    void Refresh();
}
