/*
 * Sets up the memory benchmark page. The constructor makes the injected test config a memory
 * benchmark and the schedule's only period. For each entry in
 * ReportTemplateLandara.MemoryBenchmarkScores, it builds a score card view model and a rank view
 * model, and attaches property-change handlers to the rank and to the score itself. It then
 * expands the first rank and sends a blank-name notification.
 */
using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.Tests;

public sealed class MemoryBenchmarkViewModel : BenchmarkViewModelBase, IBenchmarkView, IBenchmarkTestPageViewModel
{
    #region Constructor
    public MemoryBenchmarkViewModel(
        IScheduleExecutor scheduleExecutor,
        IJobHolder jobHolder,
        IProgressViewModel progressViewModel,
        IBenchmarkScheduleViewModel benchmarkScheduleViewModel,
        IViewModelFactory viewModelFactory,
        IStorageProvider storageProvider,
        IMainWindowDialogService mainWindowDialogService,
        ISensorFactory sensorFactory,
        IMemoryBenchmarkViewModel benchmarkUserControlViewModel,
        ITestConfig2 testConfig,
        IReportActionsViewModel reportActionsViewModel) : base(scheduleExecutor, jobHolder, mainWindowDialogService,
        progressViewModel, benchmarkScheduleViewModel, sensorFactory, viewModelFactory, storageProvider, reportActionsViewModel)
    {
        testConfig.TestType = TestType.MemoryBenchmark;
        TestConfig = testConfig;
        // Clearing before adding leaves TestConfig as the single period, whatever the schedule
        // held after the base constructor ran.
        Schedule.Periods.Clear();
        Schedule.Periods.Add(TestConfig);

        BenchmarkConfigUserControlViewModel = benchmarkUserControlViewModel;
        // Fill benchmark scores
        var benchmarkScoreCardsUserControlViewModels = new List<ITestScoreViewModel>();
        var benchmarkScoreRankUserControlViewModels = new List<IBenchmarkScoreRankViewModel>();
        foreach (BenchmarkResult memoryBenchmarkScore in ReportTemplateLandara.MemoryBenchmarkScores)
        {
            // The hard cast throws InvalidCastException if the factory's result doesn't implement
            // ITestScoreViewModel.
            benchmarkScoreCardsUserControlViewModels.Add((ITestScoreViewModel)ViewModelFactory.CreateMemoryBenchmarkProgressViewModel(memoryBenchmarkScore));
            var scoreRank = ViewModelFactory.CreateModule(memoryBenchmarkScore);
            scoreRank.PropertyChanged += OnScoreRankPropertyChanged;
            memoryBenchmarkScore.PropertyChanged += OnBenchmarkScorePropertyChanged;
            benchmarkScoreRankUserControlViewModels.Add(scoreRank);
            benchmarkUserControlViewModel.Config = TestConfig.MemoryBenchmarkConfig;
        }

        BenchmarkScoreCardsUserControlViewModels = benchmarkScoreCardsUserControlViewModels;
        BenchmarkScoreRankUserControlViewModels = benchmarkScoreRankUserControlViewModels;
        // First() throws when there are no memory benchmark scores, so at least one score is
        // required here.
        benchmarkScoreRankUserControlViewModels.First().SetExpanded(true);

        // Fill others
        OnPropertyChanged(string.Empty);
    }
    #endregion
}
