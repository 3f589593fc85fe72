/*
 * Bindable title and current score text, updated from a test record.
 */
using System.ComponentModel;

public interface IScoreResult : INotifyPropertyChanged
{
    string Title { get; }

    string CurrentScore { get; }

    void Update(TestRecordBase record);
}
