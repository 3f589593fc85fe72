/*
 * Sets up the memory benchmark view on top of the shared benchmark base. It tags the injected
 * period as a memory benchmark and makes it the only period in the base's schedule. For each
 * memory benchmark score it then builds a score card and a rank view model, and it hooks the
 * base's handlers for rank expansion and global rank changes. Finally it opens the first rank and
 * refreshes all bindings.
 */
using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.Tests;

public sealed class MemoryBenchmarkViewModel2 : BenchmarkViewModel, IMemoryBenchmarkScoreViewModel, IClosable
{
    public MemoryBenchmarkViewModel2(IScheduleExecutor scheduleExecutor, IStateStore stateStore, ITestTimerViewModel testTimerViewModel, IBenchmarkUploadViewModel benchmarkUploadViewModel,
        IViewModelFactory viewModelFactory, SettingsProvider settingsProvider, IDialogHostController dialogHostController, ModelFactory modelFactory,
        IMemoryBenchViewModel benchmarkConfigUserControlViewModel, ITestSchedulePeriod testSchedulePeriod, TestButtonsViewModel testButtonsViewModel)
        : base(scheduleExecutor, stateStore, dialogHostController, testTimerViewModel, benchmarkUploadViewModel, modelFactory, viewModelFactory, settingsProvider, testButtonsViewModel)
    {
        // The type is set before the period goes into the schedule, so the schedule always holds a
        // period already marked as a memory benchmark.
        testSchedulePeriod.TestType = TestType.MemoryBenchmark;

        //Base:
        periodSelector = testSchedulePeriod;
        // Clearing first leaves exactly one period in the schedule.
        benchmarkSchedule.Periods.Clear();
        benchmarkSchedule.Periods.Add(periodSelector); //so the user sees which test is currently running

        BenchmarkConfigUserControlViewModel = benchmarkConfigUserControlViewModel;

        var benchmarkScoreCardsUserControlViewModels = new List<IScoreResult>();

        var benchmarkScoreRankUserControlViewModels = new List<BenchmarkScoreRankViewModel>();

        foreach (var memoryBenchmarkScore in scoreService.MemoryBenchmarkScores)
        {
            // The factory result is cast, so a view model that does not implement IScoreResult
            // throws InvalidCastException here.
            benchmarkScoreCardsUserControlViewModels.Add((IScoreResult)expanderViewModel.CreateMemoryBenchmarkViewModel(memoryBenchmarkScore));
            var benchmarkScoreRankUserControlViewModel = expanderViewModel.CreateScoreViewModel(memoryBenchmarkScore);
            // Both subscriptions stay in place for the life of these objects; nothing in this
            // class removes them.
            benchmarkScoreRankUserControlViewModel.PropertyChanged += OnScoreRankExpanded;
            memoryBenchmarkScore.PropertyChanged += OnGlobalRankChanged;
            benchmarkScoreRankUserControlViewModels.Add(benchmarkScoreRankUserControlViewModel);

            //update config:
            benchmarkConfigUserControlViewModel.Config = periodSelector.MemoryBenchmarkConfig;
        }

        BenchmarkScoreCardsUserControlViewModels = benchmarkScoreCardsUserControlViewModels;
        
        BenchmarkScoreRankUserControlViewModels = benchmarkScoreRankUserControlViewModels;
        // First() throws InvalidOperationException when there are no memory benchmark scores.
        // Otherwise the first rank panel starts expanded.
        benchmarkScoreRankUserControlViewModels.First().SetExpanded(true);


        // An empty name refreshes every binding once all the lists are in place.
        RaisePropertyChanged2(string.Empty);
    }
}
