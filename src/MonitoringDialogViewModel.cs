/*
 * Backs the monitoring dialog: it exposes three child view models, a localized title, sizes
 * derived from the settings, and a close command that stops the running test and resets the dialog
 * host. Assigning RealTimeScheduleExecution pushes that execution into the progress view model and
 * one shared sensor list into both sensor view models. Changes from the localizer and from one
 * settings property are forwarded as property-change notifications so bindings re-read their
 * values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

/// <summary>
/// Handles the interaction logic for the custom added user controls on the monitoring dialog
/// </summary>
public sealed class MonitoringDialogViewModel : NotifyPropertyChangedBase, IDialog
{
    private readonly ILocalizer _localizer;
    private readonly SettingsProvider _settingsProvider;
    private ExecutionDto _realTimeScheduleExecution;
    private readonly ISensorCardViewModel _usageAggregatorUserControlViewModel;
    private readonly ITestTimerViewModel _progressUserControlViewModel;
    private readonly ISensorMonitoringViewModel _lastStatusMonitoringUserControlViewModel;
    private readonly ICommand _closeDialogCommand;

    public MonitoringDialogViewModel(ITestTimerViewModel progressUserControlViewModel, ISensorMonitoringViewModel lastStatusMonitoringUserControlViewModel, SettingsProvider settingsProvider, ISensorCardViewModel usageAggregatorUserControlViewModel, ILocalizer localizer, IDialogHostController dialogHostController, ITestRunner testRunner)
    {
        this._progressUserControlViewModel = progressUserControlViewModel;
        this._lastStatusMonitoringUserControlViewModel = lastStatusMonitoringUserControlViewModel;
        this._settingsProvider = settingsProvider;
        this._settingsProvider.GetSettings().PropertyChanged += SettingsOnPropertyChanged;
        this._usageAggregatorUserControlViewModel = usageAggregatorUserControlViewModel;
        this._localizer = localizer;
        // Any localizer property change re-raises DialogTitle, so a language switch refreshes the
        // title.
        this._localizer.PropertyChanged += (sender, e) => RaisePropertyChanged2(nameof(DialogTitle));
        this._closeDialogCommand = new RelayCommand(_ =>
        {
            testRunner.StopTest();
            dialogHostController.ResetDialog();
        });
    }
    public string DialogTitle => _localizer[StringResolver.ResolveString(-406624416)];
    public ISensorCardViewModel UsageAggregatorUserControlViewModel => this._usageAggregatorUserControlViewModel;
    public ITestTimerViewModel ProgressUserControlViewModel => this._progressUserControlViewModel;
    public ISensorMonitoringViewModel LastStatusMonitoringUserControlViewModel => this._lastStatusMonitoringUserControlViewModel;
    /// <summary>
    /// Throws NullReferenceException while no execution is assigned; DialogWidth and DialogHeight
    /// read this property, so they share that precondition.
    /// </summary>
    public bool IsMonitoringEnabled => this._realTimeScheduleExecution.IsMonitoringEnabled;
    public int DialogWidth
    {
        get
        {
            if (IsMonitoringEnabled)
            {
                // Width is the window width less 50, floored at 50: a width of 1280 gives 1230,
                // while 30 gives 50.
                if (_settingsProvider.GetSettings().WindowWidth >= 50)
                    return _settingsProvider.GetSettings().WindowWidth - 50;
                return 50;
            }

            // With monitoring off, the dialog uses fixed sizes of 638 by 700 regardless of window
            // size.
            return 638;
        }
    }
    public int DialogHeight
    {
        get
        {
            if (IsMonitoringEnabled)
            {
                // Height follows the same rule: 720 gives 670, and anything below 50 gives 50.
                if (_settingsProvider.GetSettings().WindowHeight >= 50)
                    return _settingsProvider.GetSettings().WindowHeight - 50;
                return 50;

            }
            return 700;
        }
    }
    /// <summary>
    /// Reads the settings Monitoring flag rather than the execution: 500 when it is set, 645
    /// otherwise.
    /// </summary>
    public int MinTestHeight => _settingsProvider.GetSettings().Monitoring ? 500 : 645;
    public ICommand CloseDialogCommand => this._closeDialogCommand;

    public ExecutionDto RealTimeScheduleExecution
    {
        get => _realTimeScheduleExecution;
        set
        {
            if (!SetReference(
                        ref _realTimeScheduleExecution,
                        value,
                        new[] { nameof(IsMonitoringEnabled) },
                        nameof(RealTimeScheduleExecution)
                    )
            )
            {
                // When SetReference returns false, none of the child view models are touched.
                return;
            }

            ProgressUserControlViewModel.ScheduleExecution = _realTimeScheduleExecution;

            // A single list is built and handed to both sensor view models, so they share one
            // instance; Cast throws if any device series is not an ISensorItem.
            List<ISensorItem> rtm = _realTimeScheduleExecution.RealTimeMonitoring.GetDeviceSeries().Cast<ISensorItem>().ToList();

            LastStatusMonitoringUserControlViewModel.Sensors = rtm;
            UsageAggregatorUserControlViewModel.Sensors = rtm;
            // DoUpdate is set only after Sensors has been assigned on both view models.
            LastStatusMonitoringUserControlViewModel.DoUpdate = true;
        }
    }

    private void SettingsOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only one settings property name triggers the refresh, which raises IsMonitoringEnabled
        // and a second resolved property name.
        if (e.PropertyName == StringResolver.ResolveString(-406590541))
        {
            RaisePropertyChanged2(nameof(IsMonitoringEnabled));
            RaisePropertyChanged2(StringResolver.ResolveString(-406622719));
        }
    }
}
