/*
 * Benchmark test page contract: a start command, a progress view model with a ShowProgress flag,
 * and the run period config. It also has settable lists of score-card and score-rank view models,
 * plus expander heights.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

public interface IBenchmarkTestPageViewModel : INotifyPropertyChanged
{
    ICommand StartTestCommand { get; }
    IProgressViewModel ProgressUserControlViewModel { get; }
    ITestConfig2 Period { get; }
    bool ShowProgress { get; }
    List<ITestScoreViewModel> BenchmarkScoreCardsUserControlViewModels { get; set; }
    /// <summary>
    /// Only the panel height has a setter; ExpanderContentHeight is read-only.
    /// </summary>
    double ExpanderPanelHeight { get; set; }
    double ExpanderContentHeight { get; }
    List<IBenchmarkScoreRankViewModel> BenchmarkScoreRankUserControlViewModels { get; set; }
    IBenchToRunViewModel BenchmarkConfigUserControlViewModel { get; }
}
