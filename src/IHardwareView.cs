using System.ComponentModel;

/// <summary>
/// Score card of one memory benchmark type.
/// </summary>
public interface IHardwareView : INotifyPropertyChanged
{
    string Title { get; }

    string CurrentScore { get; }
}
