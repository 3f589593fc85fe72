/*
 * Holds the state of the monitoring screen: localized titles, the log and timer view models, and
 * one graph view model per enabled sensor. BuildGraphViewModels creates the graph collection and
 * must run before ResizeGraphs, which otherwise loops over a null collection. Resizing and any
 * change in the localizer both raise a change notification with an empty name, so bound views
 * re-read every property.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

public sealed class MonitoringViewModel2 : NotifyPropertyChangedBase, IRefreshable, INotifyPropertyChanged
{
    private readonly ISensorMonitor _sensorsHardwareInfoService;
    private readonly ILocalizer _settings;
    private readonly IViewModelFactory _oxyGraphSingleLineReportUserControlViewModelFactory;

    public ILogViewModel LogUserControlViewModel { get; }
    public ITestTimerViewModel ProgressUserControlViewModel { get; }

    public string MonitoringTitle => _settings[StringResolver.ResolveString(-406622960)];

    private ObservableCollection<ISensorGraphViewModel2> _oxyGraphSingleLineReportUserControlViewModels;
    public ObservableCollection<ISensorGraphViewModel2> OxyGraphSingleLineReportUserControlViewModels
    {
        get => _oxyGraphSingleLineReportUserControlViewModels;
        // BuildGraphViewModels replaces the whole collection rather than changing its contents.
        private set => this.SetReference(ref _oxyGraphSingleLineReportUserControlViewModels, value, null, StringResolver.ResolveString(-406621166));
    }

    /// <summary>
    /// Built on each read from the version label, a separator and localized text, so it shows a new
    /// language once a change notification is raised.
    /// </summary>
    public string TitleLabel => VersionStr + StringResolver.ResolveString(-406586408) + _settings[StringResolver.ResolveString(-406621106)];
    public string VersionStr => AppInfo.GetVersionLabel();

    public MonitoringViewModel2(ILocalizer settings, ISensorMonitor sensorsHardwareInfoService, ILogViewModel logUserControlViewModel, ITestTimerViewModel progressUserControlViewModel, IViewModelFactory oxyGraphSingleLineReportUserControlViewModelFactory)
    {
        _settings = settings;
        _sensorsHardwareInfoService = sensorsHardwareInfoService;
        LogUserControlViewModel = logUserControlViewModel;
        ProgressUserControlViewModel = progressUserControlViewModel;
        _oxyGraphSingleLineReportUserControlViewModelFactory = oxyGraphSingleLineReportUserControlViewModelFactory;

        // This subscription lets the localized titles refresh whenever the localizer reports a
        // change.
        _settings.PropertyChanged += OnSettingsPropertyChanged;
    }

    /// <summary>
    /// Sensors that are not enabled get no graph. The factory is called with true for each sensor
    /// kept, in the monitor's order.
    /// </summary>
    public void BuildGraphViewModels()
    {
        List<ISensorGraphViewModel2> viewModels = new List<ISensorGraphViewModel2>();
        foreach (ISensor sensor in _sensorsHardwareInfoService.Sensors)
        {
            if (sensor.IsEnabled)
            {
                viewModels.Add(_oxyGraphSingleLineReportUserControlViewModelFactory.CreateSensorGraphViewModel(sensor, true));
            }
        }
        OxyGraphSingleLineReportUserControlViewModels = new ObservableCollection<ISensorGraphViewModel2>(viewModels);
    }

    public void ResizeGraphs()
    {
        foreach (ISensorGraphViewModel2 viewModel in OxyGraphSingleLineReportUserControlViewModels)
        {
            // Every graph is moved with the same fixed values, 240 and 135.
            viewModel.Move(240, 135);
        }
        // An empty property name tells listeners to refresh all bindings, by the
        // INotifyPropertyChanged convention.
        RaisePropertyChanged2(string.Empty);
    }

    private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }
}
