/*
 * Builds the score-card view models for the CPU and memory benchmarks of a schedule and tracks
 * which benchmark type is selected. The constructor fills both lists once through the view-model
 * factory, in the order the schedule lists its scores, then selects the CPU benchmark. After that,
 * the selection follows the schedule executor: when the executor reports one particular property
 * change and its current test is a benchmark, that test's type becomes selected. Any change
 * reported by the localization service re-raises notifications for every property, so the two
 * localized titles refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.Tests;

public sealed class BenchmarkSelectionViewModel : ViewModelBase, IBenchmarkScoreViewModel, INotifyPropertyChanged
{
    private readonly ILocalizationService _localizationService;
    private readonly IScheduleExecutor _scheduleExecutor;

    private readonly List<CpuBenchmarkScoreCardViewModel> _cpuBenchmarkScoreCardUserControlViewModels;
    private readonly List<IBenchmarkHeader> _teBenchmarkScoreCardUserControlViewModels;

    private TestType _selectedTestType;

    public BenchmarkSelectionViewModel(IViewModelFactory viewModelFactory, IBenchmarkScheduleViewModel benchmarkSchedule, ILocalizationService localizationService, IScheduleExecutor scheduleExecutor)
    {
        _localizationService = localizationService;
        _scheduleExecutor = scheduleExecutor;

        // CurrentTestResult is read only once the property name matches, so the executor must have
        // a current result whenever it reports that property. Test types that are not benchmarks
        // leave the selection unchanged.
        _scheduleExecutor.PropertyChanged += (_, args) =>
        {
            if (args.PropertyName == ResourceStrings.GetString(1375911657) && BenchmarkValidator.IsBenchmark(_scheduleExecutor.CurrentTestResult.TestType))
            {
                this.SelectedTestType = _scheduleExecutor.CurrentTestResult.TestType;
            }
        };
        _localizationService.PropertyChanged += OnLanguageChanged;

        _cpuBenchmarkScoreCardUserControlViewModels = new List<CpuBenchmarkScoreCardViewModel>();
        foreach (CpuBenchmarkResult benchmarkScore in benchmarkSchedule.CpuBenchmarkScores)
        {
            CpuBenchmarkScoreCardUserControlViewModels.Add(viewModelFactory.CreateProcessorTest(benchmarkScore));
        }

        _teBenchmarkScoreCardUserControlViewModels = new List<IBenchmarkHeader>();
        foreach (BenchmarkResult benchmarkScore in benchmarkSchedule.MemoryBenchmarkScores)
        {
            MemoryBenchmarkScoreCardUserControlViewModels.Add(viewModelFactory.CreateMemoryTest(benchmarkScore));
        }

        // Runs last, after both lists exist, so whatever reacts to the selection already sees the
        // filled score cards.
        SelectedTestType = TestType.CpuBenchmark;
    }

    public List<CpuBenchmarkScoreCardViewModel> CpuBenchmarkScoreCardUserControlViewModels
    {
        get { return _cpuBenchmarkScoreCardUserControlViewModels; }
    }

    public List<IBenchmarkHeader> MemoryBenchmarkScoreCardUserControlViewModels
    {
        get { return _teBenchmarkScoreCardUserControlViewModels; }
    }

    public string CpuBenchTitle
    {
        get { return _localizationService[ResourceStrings.GetString(1375900390)]; }
    }

    public string MemoryBenchTitle
    {
        get { return _localizationService[ResourceStrings.GetString(1375899759)]; }
    }

    public TestType SelectedTestType
    {
        get { return _selectedTestType; }
        set { SetAndNotifyIfChanged(ref _selectedTestType, value, null, ResourceStrings.GetString(1375864658)); }
    }

    private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name tells WPF bindings that all properties changed.
        OnPropertyChanged(string.Empty);
    }
}
