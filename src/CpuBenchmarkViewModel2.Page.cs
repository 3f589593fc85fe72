/*
 * Sets up the CPU benchmark view model: the injected period becomes the schedule's single CPU
 * benchmark period, and each CPU benchmark score gets a score card and an expandable rank view
 * model, with rank and score changes routed to this class's handlers. The first rank entry starts
 * expanded, then one notification covers all properties.
 */
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using GarteVio.Models.Tests;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

public sealed class CpuBenchmarkViewModel2 : BenchmarkViewModel, ISelectable, IClosable, INotifyPropertyChanged
{
    public CpuBenchmarkViewModel2(IScheduleExecutor scheduleExecutor, IStateStore stateStore, ITestTimerViewModel timerViewModel, IBenchmarkUploadViewModel uploadViewModel, IViewModelFactory viewModelFactory, SettingsProvider settingsProvider, IDialogHostController dialogHostController, ModelFactory modelFactory, ICpuBenchmarkViewModel benchmarkConfigViewModel, ITestSchedulePeriod cpuBenchmark, TestButtonsViewModel testButtonsViewModel)
        : base(scheduleExecutor, stateStore, dialogHostController, timerViewModel, uploadViewModel, modelFactory, viewModelFactory, settingsProvider, testButtonsViewModel)
    {
        cpuBenchmark.TestType = TestType.CpuBenchmark;
        // The casts need Periods to be a Collection<ITestSchedulePeriod> at run time, else
        // InvalidCastException; afterwards the schedule holds only this period.
        periodSelector = cpuBenchmark;
        ((System.Collections.ObjectModel.Collection<ITestSchedulePeriod>)benchmarkSchedule.Periods).Clear();
        ((System.Collections.ObjectModel.Collection<ITestSchedulePeriod>)benchmarkSchedule.Periods).Add(periodSelector);
        BenchmarkConfigUserControlViewModel = benchmarkConfigViewModel;
        List<BenchmarkScoreRankViewModel> list;
        List<IScoreResult> list2 = new List<IScoreResult>();
        list = new List<BenchmarkScoreRankViewModel>();
        BenchmarkScoreRankViewModel viewModel;
        foreach (CpuBenchmarkTest cpuBenchmarkScore in scoreService.CpuBenchmarkScores)
        {
            list2.Add((IScoreResult)expanderViewModel.CreateCpuBenchmarkViewModel(cpuBenchmarkScore));
            viewModel = expanderViewModel.CreateScoreViewModel(cpuBenchmarkScore);
            viewModel.PropertyChanged += new PropertyChangedEventHandler(OnScoreRankExpanded);
            // Each score test now keeps this view model reachable through the handler until the
            // handler is removed.
            cpuBenchmarkScore.PropertyChanged += new PropertyChangedEventHandler(OnGlobalRankChanged);
            list.Add(viewModel);
            benchmarkConfigViewModel.Config = periodSelector.CpuBenchmarkConfig;
        }
        BenchmarkScoreCardsUserControlViewModels = list2;
        BenchmarkScoreRankUserControlViewModels = list;
        // First throws InvalidOperationException when there are no CPU benchmark scores, so the
        // constructor needs at least one.
        Enumerable.First<BenchmarkScoreRankViewModel>((IEnumerable<BenchmarkScoreRankViewModel>)list).SetExpanded(true);
        // An empty property name asks WPF listeners to re-read every property, including both
        // lists just assigned.
        RaisePropertyChanged2(string.Empty);
    }
}
