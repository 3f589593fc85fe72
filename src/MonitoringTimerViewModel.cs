/*
 * Reruns all tests every 15 minutes while the monitoring area is visible. Showing the area starts
 * the dispatcher timer and hiding it stops the timer. A tick with stored state stops the timer,
 * awaits the dialog controller's full test run on the UI thread, then restarts the timer only if
 * the area is still visible. Runs therefore never overlap, and each next run comes 15 minutes
 * after the previous one ends.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Threading;

public sealed class MonitoringTimerViewModel : NotifyPropertyChangedBase, IMonitoringScreen, AreaViewModel, INotifyPropertyChanged
{
    private readonly DispatcherTimer _timer;

    private readonly int _intervalMinutes = 15;

    private readonly ILocalizer _localizer;

    private readonly IMonitoringPanelViewModel _monitoringAreaViewModel;

    private readonly IDialogHostController _dialogHostController;

    private readonly IStateStore _stateStore;

    public MonitoringTimerViewModel(
        ILocalizer localizer,
        IStateStore stateStore,
        IMonitoringPanelViewModel monitoringAreaMonitoringUserControlViewModel,
        IDialogHostController dialogHostController
    )
    {
        _localizer = localizer;

        _stateStore = stateStore;

        _monitoringAreaViewModel = monitoringAreaMonitoringUserControlViewModel;

        _dialogHostController = dialogHostController;

        _timer = new DispatcherTimer();

        _timer.Interval = new TimeSpan(0, _intervalMinutes, 0);

        _timer.Tick += OnTimerTick;
    }

    public IMonitoringPanelViewModel MonitoringAreaMonitoringUserControlViewModel => _monitoringAreaViewModel;

    public string MonitoringTitle => _localizer[nameof(MonitoringTitle)];

    public bool IsAreaVisible
    {
        get => MonitoringAreaMonitoringUserControlViewModel.DoUpdate;

        set
        {
            // Setting the same value returns early, so DoUpdate and the timer are touched only on
            // a real change.
            if (MonitoringAreaMonitoringUserControlViewModel.DoUpdate == value)
            {
                return;
            }

            MonitoringAreaMonitoringUserControlViewModel.DoUpdate = value;

            if (value)
            {
                _timer.Start();
            }
            else
            {
                _timer.Stop();
            }
        }
    }

    private async void OnTimerTick(
        object sender,
        EventArgs e
    )
    {
        // Without stored state the tick is skipped while the timer keeps running, so the check
        // repeats at the next interval.
        if (!_stateStore.HasState())
        {
            return;
        }

        _timer.Stop();

        await UiDispatcher.RunOnUiThreadAsync(RunTestsAsync);

        if (IsAreaVisible)
        {
            _timer.Start();
        }
    }

    private async Task StartAllTestsAsync()
    {
        await _dialogHostController.StartAllTestsAsync();
    }

    private async Task RunTestsAsync()
    {
        await StartAllTestsAsync();
    }
}
