/*
 * Turns the benchmark results held by the upload view model into score-card view models, one per
 * CPU result and one per memory result. It also tracks which benchmark type is selected. The
 * constructor subscribes to the schedule executor and the localizer, fills both lists through the
 * factory, and then selects the CPU benchmark. Later, executor changes can move the selection to
 * the type of the running benchmark, and a localizer change makes the titles get read again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Models.Tests;

public sealed class BenchmarkScoresViewModel2 : NotifyPropertyChangedBase, IBenchmarkScoresViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer localizer;
    private readonly IScheduleExecutor scheduleExecutor;
    private TestType selectedTestType;
    private readonly List<IScoreViewModel> cpuBenchmarkScoreCardViewModels;
    private readonly List<IHardwareView> memoryBenchmarkScoreCardViewModels;

    public BenchmarkScoresViewModel2(IViewModelFactory viewModelFactory, IBenchmarkUploadViewModel benchmarkUploadViewModel, ILocalizer localizer, IScheduleExecutor scheduleExecutor)
    {
        this.localizer = localizer;
        this.scheduleExecutor = scheduleExecutor;
        this.scheduleExecutor.PropertyChanged += OnScheduleExecutorPropertyChanged;
        this.localizer.PropertyChanged += OnLocalizerPropertyChanged;

        cpuBenchmarkScoreCardViewModels = new List<IScoreViewModel>();
        // Each card is added through the property, which returns this same list field, so cards
        // keep the order of the upload view model's results.
        foreach (CpuBenchmarkTest score in benchmarkUploadViewModel.CpuBenchmarkScores)
        {
            CpuBenchmarkScoreCardUserControlViewModels.Add(viewModelFactory.CreateCpuBenchmarkViewModel(score));
        }

        memoryBenchmarkScoreCardViewModels = new List<IHardwareView>();
        foreach (MemoryBenchmarkTest score in benchmarkUploadViewModel.MemoryBenchmarkScores)
        {
            MemoryBenchmarkScoreCardUserControlViewModels.Add(viewModelFactory.CreateMemoryBenchmarkViewModel(score));
        }

        // Set through the setter only after both lists are filled, so the first change
        // notification already finds the cards in place.
        SelectedTestType = TestType.CpuBenchmark;
    }

    public List<IScoreViewModel> CpuBenchmarkScoreCardUserControlViewModels
    {
        get
        {
            return cpuBenchmarkScoreCardViewModels;
        }
    }

    public List<IHardwareView> MemoryBenchmarkScoreCardUserControlViewModels
    {
        get
        {
            return memoryBenchmarkScoreCardViewModels;
        }
    }

    public string CpuBenchTitle
    {
        get
        {
            return localizer[StringResolver.ResolveString(-406586309)];
        }
    }

    public string MemoryBenchTitle
    {
        get
        {
            return localizer[StringResolver.ResolveString(-406585664)];
        }
    }

    public TestType SelectedTestType
    {
        get
        {
            return selectedTestType;
        }
        set
        {
            SetStruct(ref selectedTestType, value, null, StringResolver.ResolveString(-406623857));
        }
    }

    private void OnScheduleExecutorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Both conditions must hold: a change to any other property, or a current result whose
        // type is not a benchmark, leaves the selection as it is.
        if (e.PropertyName == StringResolver.ResolveString(-406597562) && TestTypeExtensions.IsBenchmark(scheduleExecutor.CurrentTestResult.TestType))
        {
            SelectedTestType = scheduleExecutor.CurrentTestResult.TestType;
        }
    }

    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // By the INotifyPropertyChanged convention, an empty property name tells bindings that
        // every property may have changed, so CpuBenchTitle and MemoryBenchTitle are looked up
        // again in the new language.
        RaisePropertyChanged2(string.Empty);
    }
}
