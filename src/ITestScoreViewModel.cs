/*
 * Score view model with title and current score text, updated from a BenchmarkContext.
 */
using System.ComponentModel;

public interface ITestScoreViewModel : INotifyPropertyChanged
{
    string Title { get; }

    string CurrentScore { get; }

    void Update(BenchmarkContext context);
}
