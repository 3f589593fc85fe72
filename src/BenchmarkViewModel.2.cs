/*
 * Drives the benchmark screen. The start command can first run the dialog controller's start-all
 * step, then saves settings, shows progress and hands the executor a benchmark schedule built once
 * by the model factory. A "View" change from either the timer or the test-buttons view model hides
 * the progress display again. Two handlers keep the score-rank entries collapsed except the one
 * that was just expanded or just matched. The expander content height is derived from the panel
 * height and the rank count.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using GarteVio.Models.Schedule;

public class BenchmarkViewModel : NotifyPropertyChangedBase, IClosable, INotifyPropertyChanged
{
    protected readonly ISchedule benchmarkSchedule;
    protected readonly IViewModelFactory expanderViewModel;
    protected readonly IBenchmarkUploadViewModel scoreService;

    private readonly SettingsProvider _settingsProvider;
    private bool _showProgress;
    private readonly IScheduleExecutor _scheduleExecutor;
    protected ITestSchedulePeriod periodSelector;
    private List<IScoreResult> _benchmarkScoreCards;
    private double _expanderPanelHeight;
    private List<BenchmarkScoreRankViewModel> _benchmarkScoreRanks;

    /// <summary>
    /// The benchmark schedule is created once here and reused by every start command, so repeated
    /// runs hand the executor the same schedule object.
    /// </summary>
    public BenchmarkViewModel(IScheduleExecutor scheduleExecutor, IStateStore stateStore, IDialogHostController dialogHostController, ITestTimerViewModel progressUserControlViewModel, IBenchmarkUploadViewModel benchmarkUploadViewModel, ModelFactory modelFactory, IViewModelFactory viewModelFactory, SettingsProvider settingsProvider, TestButtonsViewModel testButtonsUserControlViewModel)
    {
        _scheduleExecutor = scheduleExecutor;
        ProgressUserControlViewModel = progressUserControlViewModel;
        ProgressUserControlViewModel.PropertyChanged += progressUserControlViewModel_PropertyChanged;
        scoreService = benchmarkUploadViewModel;
        expanderViewModel = viewModelFactory;
        _settingsProvider = settingsProvider;
        benchmarkSchedule = modelFactory.CreateSchedule(LandaraScheduleType.Benchmark);
        TestButtonsUserControlViewModel = testButtonsUserControlViewModel;
        TestButtonsUserControlViewModel.PropertyChanged += TestButtonsUserControlViewModel_PropertyChanged;
        StartTestCommand = new RelayCommand(async (obj) =>
        {
            // Order matters: when stored state exists, the dialog controller's start-all step is
            // awaited to completion before initTask runs; with no stored state the dialog is
            // skipped and the schedule starts directly.
            if (stateStore.HasState())
            {
                await dialogHostController.StartAllTestsAsync();
            }

            await initTask();
        });
    }

    public ICommand StartTestCommand { get; private set; }

    public BenchmarkConfigViewModel BenchmarkConfigUserControlViewModel { get; protected set; }

    public ITestTimerViewModel ProgressUserControlViewModel { get; }

    public TestButtonsViewModel TestButtonsUserControlViewModel { get; }

    public List<IScoreResult> BenchmarkScoreCardsUserControlViewModels
    {
        get { return _benchmarkScoreCards; }
        set { SetReference(ref _benchmarkScoreCards, value, null, StringResolver.ResolveString(-406623834)); }
    }

    public List<BenchmarkScoreRankViewModel> BenchmarkScoreRankUserControlViewModels
    {
        get { return _benchmarkScoreRanks; }
        set { SetReference(ref _benchmarkScoreRanks, value, null, StringResolver.ResolveString(-406623799)); }
    }

    public ITestSchedulePeriod Period
    {
        get { return periodSelector; }
    }

    public bool ShowProgress
    {
        get { return _showProgress; }
        set { SetStruct(ref _showProgress, value, null, StringResolver.ResolveString(-406622533)); }
    }

    public double ExpanderPanelHeight
    {
        get { return _expanderPanelHeight; }
        set { SetStruct(ref _expanderPanelHeight, value, new[] { StringResolver.ResolveString(-406623749) }, StringResolver.ResolveString(-406623969)); }
    }

    public double ExpanderContentHeight
    {
        get
        {
            // Rank count plus one rows of 49 are subtracted and 48 added back; a 400 panel with 3
            // ranks gives 400 - 4*49 + 48 = 252, while a 100 panel gives -48, clamped to 0.
            // Reading this while the rank list is null throws on Count.
            double height = _expanderPanelHeight - (BenchmarkScoreRankUserControlViewModels.Count + 1) * 49 + 48d;
            if (height < 0d)
            {
                return 0d;
            }

            return height;
        }
    }

    private void TestButtonsUserControlViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Mirrors the timer view model's handler below, so a "View" change from either child hides
        // the progress display.
        if (e.PropertyName == "View")
        {
            ShowProgress = false;
        }
    }

    /// <summary>
    /// When a test record raises the watched property and already has a global rank, the rank entry
    /// whose Score is that record is expanded and every other entry is collapsed.
    /// </summary>
    protected void OnGlobalRankChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == StringResolver.ResolveString(-406591403))
        {
            var testRecord = sender as TestRecordBase;
            if (testRecord != null && testRecord.GlobalRank != null)
            {
                foreach (var scoreRank in BenchmarkScoreRankUserControlViewModels)
                {
                    // Matching is by reference, so an entry holding a different but equal record
                    // is collapsed.
                    scoreRank.SetExpanded(ReferenceEquals(scoreRank.Score, sender));
                }
            }
        }
    }

    protected void OnScoreRankExpanded(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == StringResolver.ResolveString(-406594525))
        {
            var expandedRank = sender as BenchmarkScoreRankViewModel;
            // Only an expansion does work: collapsing an entry leaves the others as they are,
            // while expanding one collapses all the rest.
            if (expandedRank != null && expandedRank.IsExpanded)
            {
                foreach (var scoreRank in BenchmarkScoreRankUserControlViewModels)
                {
                    if (!ReferenceEquals(scoreRank, expandedRank))
                    {
                        scoreRank.SetExpanded(false);
                    }
                }
            }
        }
    }

    private void progressUserControlViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "View")
        {
            ShowProgress = false;
        }
    }

    /// <summary>
    /// Settings are saved before the run, and ShowProgress is set before the schedule is awaited,
    /// so progress shows for the whole run until a "View" change clears it.
    /// </summary>
    private async Task initTask()
    {
        _settingsProvider.Save();

        ShowProgress = true;

        await _scheduleExecutor.StartScheduleAsync(benchmarkSchedule, false);
    }
}
