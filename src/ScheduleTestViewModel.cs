/*
 * Drives the start screen for a custom test schedule. The constructor takes the saved custom
 * schedule from settings or creates a new one. Without a corporate state, any GpuUnreal period
 * makes it replace all periods with one new profile. It also keeps at least one period and hands
 * the first to the period editor. Starting first applies the licence limits, then saves the
 * schedule to settings and runs it through the executor. CanStartTest is raised again when the
 * editor's Period changes and when a run starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GarteVio.Models.Schedule;
using GarteVio.Models.Tests;
using GarteVio.Providers.Localization;

public sealed class ScheduleTestViewModel : NotifyPropertyChangedBase, IScheduleViewModel
{
    /// <summary>
    /// One hour, used by ApplyLicenceHandlingAsync as the longest duration a period may keep.
    /// </summary>
    private static readonly TimeSpan _gpuUnrealTestMaxTime = new TimeSpan(1, 0, 0);
    private readonly SettingsProvider _externalParametersParser;
    private readonly IStateStore _updateManager;
    private readonly ILocalizer _localizationProvider;
    private readonly IViewModelFactory _viewModelProvider;
    private readonly IScheduleExecutor _scheduleManager;
    private readonly IWaitingViewModel _waitingUserControlViewModel;
    private readonly IDialogHostController _dialogHostController;
    private ISchedulePeriodViewModel _schedulePeriodUserControlViewModel;
    private readonly ISchedule _schedule;
    private ICommand _startTestCommand;
    private readonly IScheduleDtoMapper _reportProvider;

    public ScheduleTestViewModel(SettingsProvider externalParametersParser, ILocalizer localizationProvider, IScheduleExecutor scheduleManager, IStateStore updateManager, IViewModelFactory viewModelProvider, IWaitingViewModel waitingUserControlViewModel, ModelFactory modelProvider, IDialogHostController dialogHostController, IScheduleDtoMapper reportProvider)
    {
        _externalParametersParser = externalParametersParser;
        _updateManager = updateManager;
        _localizationProvider = localizationProvider;
        _viewModelProvider = viewModelProvider;
        _scheduleManager = scheduleManager;
        _waitingUserControlViewModel = waitingUserControlViewModel;
        _dialogHostController = dialogHostController;
        _reportProvider = reportProvider;
        SchedulePeriodUserControlViewModel = _viewModelProvider.CreateBenchmarkViewModel();
        SchedulePeriodUserControlViewModel.PropertyChanged += SchedulePeriodUserControlViewModel_PropertyChanged;
        // A saved custom schedule takes precedence; only when settings hold none is a new custom
        // schedule created.
        _schedule = ( _externalParametersParser.GetSettings().CustomSchedule == null 
            ? modelProvider.CreateSchedule(LandaraScheduleType.Custom) 
            : reportProvider.MapLandaraSchedule(_externalParametersParser.GetSettings().CustomSchedule) );

        // The type is set to Custom whatever the mapped schedule held.
        _schedule.ScheduleType = LandaraScheduleType.Custom;
        if (!updateManager.GetState().IsCorporate)
        {
            // A single GpuUnreal period causes every period to be dropped, not only that one,
            // leaving one default profile.
            if (_schedule.Periods.Any(a => a.TestType == TestType.GpuUnreal))
            {
                _schedule.Periods.Clear();
                _schedule.Periods.Add(new TestProfile());
            }
        }
        // Keeps the list non-empty so that First below cannot throw.
        if (!_schedule.Periods.Any())
        {
            _schedule.Periods.Add(new TestProfile());
        }
        SchedulePeriodUserControlViewModel.Period = _schedule.Periods.First();
        _localizationProvider.PropertyChanged += LocalizationProvider_PropertyChanged;
        StartTestCommand = new RelayCommand(StartTestHandler);
    }

    public ISchedule Schedule => _schedule;

    public ISchedulePeriodViewModel SchedulePeriodUserControlViewModel
    {
        get => _schedulePeriodUserControlViewModel;
        private set => _schedulePeriodUserControlViewModel = value;
    }

    public IWaitingViewModel WaitingUserControlViewModel => _waitingUserControlViewModel;

    /// <inheritdoc />
    public string CardTitle => _localizationProvider[LocalizationIds.StartSchedule_Card];

    /// <inheritdoc />
    public ICommand StartTestCommand
    {
        get => _startTestCommand;
        private set => _startTestCommand = value;
    }

    public bool CanStartTest
    {
        get
        {
            // Also true for an empty period list, since All holds for no elements.
            return _schedule.Periods.All(a => a.TestType != TestType.GpuUnreal) || _updateManager.GetState().IsCorporate;
        }
    }

    private async void StartTestHandler(object obj)
    {
        // Only the period in the editor is passed, so other periods in the schedule keep their
        // durations; capping happens before saving, so the capped values are what get stored and
        // run.
        await ApplyLicenceHandlingAsync(_updateManager, _dialogHostController, new[] { SchedulePeriodUserControlViewModel.Period });
        await OnStartTestHandler();
    }

    /// <summary>
    /// When HasState is true, each given period is capped at one hour and the dialog is shown,
    /// before the caller starts its schedule.
    /// </summary>
    internal static async Task ApplyLicenceHandlingAsync(IStateStore updateManager, IDialogHostController dialogHostController, IEnumerable<ITestSchedulePeriod> periods)
    {
        if (updateManager.HasState())
        {
            foreach (var period in periods)
            {
                if (period.IsInfinite)
                {
                    period.IsInfinite = false;
                    // Example: an infinite period becomes a finite one of 60 minutes, a 90 minute
                    // period is cut to 60, and a 45 minute one stays as it is.
                    period.Duration = new TimeSpan(_gpuUnrealTestMaxTime.Ticks);
                }
                else if (period.Duration > _gpuUnrealTestMaxTime)
                {
                    period.Duration = new TimeSpan(_gpuUnrealTestMaxTime.Ticks);
                }
            }
            // The dialog is shown only when HasState is true, and only after all periods are
            // capped.
            await dialogHostController.StartAllTestsAsync();
        }
    }

    private void SchedulePeriodUserControlViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only a change of the edited period can change CanStartTest, so other editor properties
        // are ignored.
        if (e.PropertyName == nameof(SchedulePeriodUserControlViewModel.Period))
        {
            RaisePropertyChanged2(nameof(CanStartTest));
        }
    }
    private void LocalizationProvider_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }

    private async Task OnStartTestHandler()
    {
        // The schedule is converted back to its settings form before Save writes it, so the next
        // constructor call maps it back in.
        _externalParametersParser.GetSettings().CustomSchedule =
            _reportProvider.GetLandaraSchedule(Schedule);

        _externalParametersParser.Save();
        RaisePropertyChanged2(nameof(CanStartTest));
        await _scheduleManager.StartScheduleAsync(Schedule, false);
        // Raised only after the awaited schedule run completes.
        RaisePropertyChanged2(StringResolver.ResolveString(-406622506));
    }
}
