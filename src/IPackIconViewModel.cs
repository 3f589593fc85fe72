using System.ComponentModel;
using MaterialDesignThemes.Wpf;

public interface IPackIconViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Uses MaterialDesignThemes PackIconKind, not LandaraPackIconKind.
    /// </summary>
    PackIconKind IconKind { get; }

    string Value { get; }

    void Refresh();
}
