using System.ComponentModel;

/// <summary>
/// Score card of one CPU benchmark variant.
/// </summary>
public interface IScoreViewModel : INotifyPropertyChanged
{
    string Title { get; }

    string CurrentScore { get; }
}
