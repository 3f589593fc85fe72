/*
 * Acts as the main window's view model: it restores window geometry and the last selected area
 * from the persisted settings, chooses which area view model is shown, and exposes commands for
 * screenshots, version updates, license warnings and test actions. The constructor wires handlers
 * to the settings object, the localizer, the schedule executor and the version updater, so that
 * changes there are re-raised as PropertyChanged on this object. Area selection flows from
 * SelectedArea through DisplaySelectedArea, which toggles each area's visibility and picks
 * SelectedAreaUserControlViewModel. When the dialog host opens, OnDialogOpened checks the domain,
 * registers the host with the dialog controller, then either resumes an active test or runs the
 * license and version checks.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using GarteVio.Data.Settings;
using GarteVio.Models.VersionUpdate;

public sealed class MainWindowViewModel : NotifyPropertyChangedBase, IMainViewModel, INotifyPropertyChanged
{
    private readonly IScheduleExecutor _executionManager;
    private readonly SettingsProvider _settingsManager;
    private readonly ITestRunner _testRunner;
    private readonly IDialogHostController _dialogHostManager;
    private readonly ILocalizer _localizationManager;
    private readonly ICommandLineOptions _commandLineOptions;
    private readonly ExecutionLogger _executionLogger;
    private int _windowsTop;
    private bool _isWindowMaximized;
    private int _windowsLeft;
    private int _windowWidth;
    private int _windowHeight;
    private bool _isDialogDisplayed;
    private AreaEnum _selectedArea;
    private RelayCommand _lastStatusCommand;
    private RelayCommand _showLicenseWillSoonExpireCommand;
    private string _title;
    private readonly BenchmarkAreaViewModel _quickMonitorAreaUserControlViewModel;
    private readonly IMainScreen _testingAreaUserControlViewModel;
    private readonly ISysInfoViewModel _sysInfoAreaUserControlViewModel;
    private readonly IMonitoringScreen _monitoringAreaUserControlViewModel;
    private readonly ISettingsViewModel _settingsAreaUserControlViewModel;
    private AreaViewModel _selectedAreaUserControlViewModel;
    private readonly ILicenseViewModel _licenseExpireSoonUserControlViewModel;
    private readonly IVersionUpdateViewModel _versionUpdater;
    private readonly IStateStore _stateStore;
    private readonly ICommand _openVersionUpdateCommand;
    private readonly ICommand _saveScreenshotCommand;
    private readonly ICommand _aboutCommand;
    private readonly ICommand _testCommand;
    /// <summary>
    /// True only while the constructor runs, so setters and bindings can tell start-up assignments
    /// from user changes through IsLoading.
    /// </summary>
    private readonly bool _isViewModelLoading;

    public MainWindowViewModel(
        SettingsProvider settingsManager,
        ILocalizer localizationManager,
        IMainScreen testingAreaUserControlViewModel,
        ISysInfoViewModel sysInfoAreaUserControlViewModel,
        IMonitoringScreen monitoringAreaUserControlViewModel,
        ISettingsViewModel settingsAreaUserControlViewModel,
        IVersionUpdateViewModel versionUpdater,
        IStateStore stateStore,
        BenchmarkAreaViewModel benchmarkAreaUserControlViewModel,
        ILicenseViewModel licenseExpireSoonUserControlViewModel,
        IDialogHostController dialogHostManager,
        IScheduleDtoMapper scheduleDtoMapper,
        IScheduleExecutor executionManager,
        ICommandLineOptions commandLineOptions,
        ITestRunner testRunner,
        ExecutionLogger executionLogger,
        IFanController fanController)
    {
        // Set first and cleared as the last constructor step, so every assignment in between
        // happens with IsLoading reporting true.
        _isViewModelLoading = true;
        _localizationManager = localizationManager;
        _dialogHostManager = dialogHostManager;
        _executionManager = executionManager;
        _commandLineOptions = commandLineOptions;
        _testRunner = testRunner;
        _executionLogger = executionLogger;
        _stateStore = stateStore;
        _settingsManager = settingsManager;
        _settingsManager.GetSettings().PropertyChanged += SettingsManagerPropertyChanged;
        _testingAreaUserControlViewModel = testingAreaUserControlViewModel;
        _sysInfoAreaUserControlViewModel = sysInfoAreaUserControlViewModel;
        _monitoringAreaUserControlViewModel = monitoringAreaUserControlViewModel;
        _settingsAreaUserControlViewModel = settingsAreaUserControlViewModel;
        _versionUpdater = versionUpdater;
        _quickMonitorAreaUserControlViewModel = benchmarkAreaUserControlViewModel;
        _licenseExpireSoonUserControlViewModel = licenseExpireSoonUserControlViewModel;
        // The handler raises VersionStr and may open the update dialog whenever the updater
        // reports a newer version.
        VersionUpdater.AddNewerVersionHandler(GetNewerVersionFound);

        // Top and Left go through their setters, while width and height are written to the fields
        // directly, bypassing the Width and Height setter guards that would drop the values while
        // monitoring is disabled.
        Top = _settingsManager.GetSettings().WindowTop;
        Left = _settingsManager.GetSettings().WindowLeft;
        _windowWidth = _settingsManager.GetSettings().WindowWidth;
        _windowHeight = _settingsManager.GetSettings().WindowHeight;

        // Working area is total area of screen minus taskbar. If window is maximized and cannot fit on screen
        // then set height to working area's height to display it correctly
        if (Height > SystemParameters.WorkArea.Height)
        {
            // This goes through the Height setter, so it is ignored when monitoring is disabled
            // (the getter then returns 700 anyway) or when IsMaximized is already true;
            // IsMaximized is still false here because it is assigned afterwards.
            Height = (int)SystemParameters.WorkArea.Height;
        }

        IsMaximized = _settingsManager.GetSettings().IsWindowMaximized;

        // Builds a monitoring schedule with real-time monitoring converted from the fan
        // controller's current DTO, monitoring switched on, the executor's current schedule and
        // one empty execution record, then hands it to the dialog controller.
        LastStatusCommand = new RelayCommand(async (a) =>
        {
            MonitoringSettings monitoringSchedule = new MonitoringSettings();
            monitoringSchedule.RealTimeMonitoring = fanController.ConvertRealTimeMonitoring(fanController.GetRealTimeMonitoringDto());

            monitoringSchedule.IsMonitoringEnabled = true;
            monitoringSchedule.Schedule = _executionManager.Schedule;
            monitoringSchedule.PeriodExecutions.Add(new TestExecutionRecord());

            await _dialogHostManager.ApplyScheduleAsync(monitoringSchedule);
        });
        ShowLicenseWillSoonExpireCommand = new RelayCommand((a) => DisplayLicenseWillSoonExpire());
        _openVersionUpdateCommand = new RelayCommand((a) => OpenVersionUpdate());
        _aboutCommand = new RelayCommand(a => ShowAbout());
        _testCommand = new RelayCommand(a => RunTest());
        _saveScreenshotCommand = new RelayCommand(new Action<object>(SaveScreenshot));

        // Need to reload all bound data to update languages
        _localizationManager.PropertyChanged += (sender, e) => RaisePropertyChanged2(string.Empty);
        _executionManager.PropertyChanged += ExecutionManagerPropertyChanged;

        // The stability certificate area is not restored unless the state reports IsRa; otherwise
        // start-up falls back to the testing area. Either assignment also writes the area back to
        // settings through the SelectedArea setter.
        if (!stateStore.GetState().IsRa && _settingsManager.GetSettings().SelectedArea == AreaEnum.StabilityCertificateArea)
        {
            SelectedArea = AreaEnum.TestingArea;
        }
        else
        {
            SelectedArea = _settingsManager.GetSettings().SelectedArea;
        }

        // Called explicitly because the SelectedArea setter skips DisplaySelectedArea when
        // SetStruct reports no change, which happens when the saved area equals the field's
        // default value.
        DisplaySelectedArea();

        _isViewModelLoading = false;
    }

    public RelayCommand LastStatusCommand
    {
        get => _lastStatusCommand;
        set => _lastStatusCommand = value;
    }

    public RelayCommand ShowLicenseWillSoonExpireCommand
    {
        get => _showLicenseWillSoonExpireCommand;
        set => _showLicenseWillSoonExpireCommand = value;
    }

    /// <summary>
    /// IsScheduleExecuting reads straight from the executor, so its change event must be forwarded
    /// for bindings to refresh; other executor properties are ignored.
    /// </summary>
    private void ExecutionManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(IsScheduleExecuting))
        {
            RaisePropertyChanged2(nameof(IsScheduleExecuting));
        }
    }

    public string Title
    {
        get => _title;
        set => _title = value;
    }

    public BenchmarkAreaViewModel BenchmarkAreaUserControlViewModel
    {
        get => _quickMonitorAreaUserControlViewModel;
    }

    public IMainScreen TestingAreaUserControlViewModel
    {
        get => _testingAreaUserControlViewModel;
    }

    public ISysInfoViewModel SysInfoAreaUserControlViewModel
    {
        get => _sysInfoAreaUserControlViewModel;
    }

    public IMonitoringScreen MonitoringAreaUserControlViewModel
    {
        get => _monitoringAreaUserControlViewModel;
    }

    public ISettingsViewModel SettingsAreaUserControlViewModel
    {
        get => _settingsAreaUserControlViewModel;
    }

    public AreaViewModel SelectedAreaUserControlViewModel
    {
        get => _selectedAreaUserControlViewModel;
        // SetReference raises the change that lets the view swap the hosted area control.
        private set => SetReference(ref _selectedAreaUserControlViewModel, value);
    }

    public ILicenseViewModel LicenseExpireSoonUserControlViewModel
    {
        get => _licenseExpireSoonUserControlViewModel;
    }

    public IVersionUpdateViewModel VersionUpdater
    {
        get => _versionUpdater;
    }

    /// <summary>
    /// Changing the area raises IsTestingAreaVisible as well, updates each area's visibility and
    /// persists the choice; assigning the current value does nothing.
    /// </summary>
    public AreaEnum SelectedArea
    {
        get => _selectedArea;
        set
        {
            if (!SetStruct(ref _selectedArea, value, new[] { nameof(IsTestingAreaVisible) }, nameof(SelectedArea)))
            {
                return;
            }
            DisplaySelectedArea();
            _settingsManager.GetSettings().SelectedArea = value;
        }
    }

    public string ScreenshotToolTip { get => _localizationManager["MainWindowViewModelScreenshotTooltip"]; }

    public string UpdateAvailableToolTip { get => _localizationManager["MainWindowViewModelUpdateAvailableTooltip"]; }

    public string MinimizeToolTip { get => _localizationManager["MainWindowViewModelMinimizeTooltip"]; }

    public string MaximizeToolTip { get => _localizationManager["MainWindowViewModelMaximizeTooltip"]; }

    public string RestoreToolTip { get => _localizationManager["MainWindowViewModelRestoreTooltip"]; }

    public string CloseToolTip { get => _localizationManager["MainWindowViewModelCloseTooltip"]; }

    public string AboutToolTip { get => _localizationManager["MainWindowViewModelAboutTooltip"]; }

    #region Areas Labels

    public string BenchmarkAreaLabel { get => _localizationManager["BenchmarkAreaLabel"]; }

    public string TestAreaLabel { get => _localizationManager["TestAreaLabel"]; }

    public string StabilityCertificateAreaLabel { get => _localizationManager["StabilityCertificateAreaLabel"]; }

    public string MonitorAreaLabel { get => _localizationManager["MonitorAreaLabel"]; }

    public string SysInfoAreaLabel { get => _localizationManager["SysInfoAreaLabel"]; }

    public string SettingsAreaLabel { get => _localizationManager["SettingsAreaLabel"]; }

    #endregion

    public bool IsMonitoringEnabled { get => _settingsManager.GetSettings().Monitoring; }

    public bool IsNewerVersionAvailable
    {
        get
        {
            return VersionUpdater.NewerVersionAvailable;
        }
    }

    public ICommand OpenVersionUpdateCommand
    {
        get => _openVersionUpdateCommand;
    }

    public ICommand ScreenShotCommand
    {
        get => _saveScreenshotCommand;
    }

    public ICommand AboutCommand
    {
        get => _aboutCommand;
    }

    public ICommand TestCommand
    {
        get => _testCommand;
    }

    /// <summary>
    /// Both the testing and stability certificate areas share the testing view, so either one makes
    /// it visible.
    /// </summary>
    public Visibility IsTestingAreaVisible
    {
        get
        {
            if (_selectedArea == AreaEnum.StabilityCertificateArea || _selectedArea == AreaEnum.TestingArea)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Reports false whenever monitoring is disabled, even if the stored flag is true. The setter
    /// also raises the maximize and restore button visibility and persists the new state.
    /// </summary>
    public bool IsMaximized
    {
        get => _settingsManager.GetSettings().Monitoring && _isWindowMaximized;
        set
        {
            if (!SetStruct(ref _isWindowMaximized, value, new[] { nameof(IsMaximizeButtonVisible), nameof(IsRestoreButtonVisible) }, nameof(IsMaximized)))
            {
                return;
            }

            _settingsManager.GetSettings().IsWindowMaximized = value;
        }
    }

    /// <summary>
    /// With monitoring disabled both the maximize and restore buttons are hidden; with it enabled
    /// exactly one of them is visible.
    /// </summary>
    public bool IsMaximizeButtonVisible
    {
        get => _settingsManager.GetSettings().Monitoring &&
            !_isWindowMaximized;
    }

    public bool IsRestoreButtonVisible
    {
        get => _settingsManager.GetSettings().Monitoring && _isWindowMaximized;
    }

    public string VersionStr { get => AppInfo.GetVersionLabel(); }

    /// <summary>
    /// SetStruct already raises the Top notification, and the setter then raises it once more.
    /// </summary>
    public int Top
    {
        get => _windowsTop;
        set
        {
            if (!SetStruct(ref _windowsTop, value, null, nameof(Top)))
            {
                return;
            }

            RaisePropertyChanged2(nameof(Top));
        }
    }

    public int Left
    {
        get => _windowsLeft;
        set
        {
            if (!SetStruct(ref _windowsLeft, value, null, nameof(Left)))
            {
                return;
            }
            RaisePropertyChanged2(nameof(Left));
        }
    }

    /// <summary>
    /// While monitoring is disabled the window reports a fixed width, and the setter below leaves
    /// the stored width untouched so it returns when monitoring is switched back on.
    /// </summary>
    public int Width
    {
        get => !_settingsManager.GetSettings().Monitoring ? 740 : _windowWidth; //Minimum app width is 740 if monitoring is disabled
        set
        {
            // We don't want to change width while maximized
            if (IsMaximized)
            {
                return;
            }

            // We don't want to change width if monitoring disabled
            if (!_settingsManager.GetSettings().Monitoring)
            {
                return;
            }

            if (!SetStruct(ref _windowWidth, value, null, nameof(Width)))
            {
                return;
            }

            _settingsManager.GetSettings().WindowWidth = value;
        }
    }

    /// <summary>
    /// Same rules as Width: fixed at 700 while monitoring is disabled, and no change is stored
    /// while maximized or while monitoring is off.
    /// </summary>
    public int Height
    {
        get => !_settingsManager.GetSettings().Monitoring ? 700 : _windowHeight; //Minimum app height is 700 if monitoring is disabled
        set
        {
            // We don't want to change height while maximized
            if (IsMaximized)
            {
                return;
            }

            // We don't want to change height if monitoring disabled
            if (!_settingsManager.GetSettings().Monitoring)
            {
                return;
            }

            if (!SetStruct(ref _windowHeight, value, null, nameof(Height)))
            {
                return;
            }

            _settingsManager.GetSettings().WindowHeight = value;
        }
    }

    public bool IsScheduleExecuting
    {
        get => _executionManager.IsScheduleExecuting;
    }

    /// <summary>
    /// Any update check mode other than Disabled counts as automatic updating.
    /// </summary>
    public bool AutoUpdate => _settingsManager.GetSettings().CheckForUpdates != VersionUpdateCheckType.Disabled;

    public bool IsLoading => _isViewModelLoading;

    /// <summary>
    /// Clears the executor's schedule; the window calls this from outside this class.
    /// </summary>
    public void StopScheduleService()
    {
        _executionManager.ResetSchedule();
    }

    /// <summary>
    /// Renders a visual to a PNG file at 96 DPI. The visual is painted through a VisualBrush into a
    /// rectangle starting at the origin, so content whose descendant bounds begin at an offset
    /// still lands at the image's top-left corner. A null visual or empty file name writes nothing.
    /// </summary>
    private static void SaveScreenshot(Visual visual, string fileName)
    {
        if (visual == null || string.IsNullOrEmpty(fileName))
        {
            return;
        }

        Rect bounds = VisualTreeHelper.GetDescendantBounds(visual);
        RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)bounds.Width, (int)bounds.Height, 96d, 96d, PixelFormats.Pbgra32);

        DrawingVisual drawingVisual = new DrawingVisual();

        using (DrawingContext drawingContext = drawingVisual.RenderOpen())
        {
            VisualBrush visualBrush = new VisualBrush(visual);
            drawingContext.DrawRectangle(visualBrush, null, new Rect(new Point(), bounds.Size));
        }

        renderTargetBitmap.Render(drawingVisual);

        PngBitmapEncoder pngEncoder = new PngBitmapEncoder();
        pngEncoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));

        // File.Create overwrites an existing file, and the using block closes the stream even if
        // encoding throws.
        using (Stream stream = File.Create(fileName))
        {
            pngEncoder.Save(stream);
        }
    }

    /// <summary>
    /// Sets each area's visibility flag from _selectedArea, then picks the hosted view model. The
    /// default branch covers TestingArea and StabilityCertificateArea, which share the testing view
    /// model and differ only by IsStabilityCertificate.
    /// </summary>
    private void DisplaySelectedArea()
    {
        MonitoringAreaUserControlViewModel.IsAreaVisible = _selectedArea == AreaEnum.MonitoringArea;
        TestingAreaUserControlViewModel.IsAreaVisible = _selectedArea == AreaEnum.StabilityCertificateArea || _selectedArea == AreaEnum.TestingArea;
        TestingAreaUserControlViewModel.IsStabilityCertificate = _selectedArea == AreaEnum.StabilityCertificateArea;
        BenchmarkAreaUserControlViewModel.IsAreaVisible = _selectedArea == AreaEnum.BenchmarkArea;
        SelectedAreaUserControlViewModel = _selectedArea switch
        {
            AreaEnum.MonitoringArea => MonitoringAreaUserControlViewModel,
            AreaEnum.SysInfoArea => SysInfoAreaUserControlViewModel,
            AreaEnum.SettingsArea => SettingsAreaUserControlViewModel,
            AreaEnum.BenchmarkArea => BenchmarkAreaUserControlViewModel,
            _ => TestingAreaUserControlViewModel
        };
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "VSTHRD100:Avoid async void methods", Justification = "Part of protected events handling structure")]
    private async void GetNewerVersionFound(object sender, NewerVersionAvailableArgs e)
    {
        RaisePropertyChanged2(nameof(VersionStr));

        if (Application.Current == null)
        {
            // This is useful for automated tests
            return;
        }

        await ShowUpdateAvailableWindow();
    }

    /// <summary>
    /// A domain-joined machine is accepted only when the state reports IsRa and its allowed domain
    /// equals the current domain, compared ignoring case; in any other case ExitApplication starts.
    /// A machine not joined to a domain skips this check.
    /// </summary>
    public void OnDialogOpened(DialogHost dialogHost)
    {
        if (DomainHelper.IsDomainJoined())
        {
            string currentDomain = DomainHelper.GetDomainName();

            if (!_stateStore.GetState().IsRa ||
                _stateStore.GetState().AllowedDomain == null ||
                !string.Equals(_stateStore.GetState().AllowedDomain, currentDomain, StringComparison.InvariantCultureIgnoreCase))
            {
                ExitApplication();
            }
        }

        // The controller needs the host before any dialog below can be shown.
        _dialogHostManager.SetDialogHost(dialogHost);
        _dialogHostManager.SetDialogOpen(true);

        // When a test is still active and has an executor, its schedule is reapplied and the
        // license and version checks are skipped for this opening.
        if (_testRunner.HasActiveTest())
        {
            ExecutionDto execution = _testRunner.GetExecutor();
            if (execution != null)
            {
                _dialogHostManager.ApplyScheduleAsync(_testRunner.GetExecutor());
                return;
            }
        }

        CheckLicenseExpirationAsync();
        VersionUpdater.CheckForNewerVersion();
    }

    /// <summary>
    /// Shows the license warning at most once per band, tracking the last band shown in
    /// LicenseExpirationWarningLastDisplay. Example: with 10 days left and the stored value 999,
    /// the 14-day branch stores 14 and shows the dialog; at 9 days nothing happens because 14 is
    /// not above 14; at 7 days it stores 7 and shows again.
    /// </summary>
    public async Task CheckLicenseExpirationAsync()
    {
        DateTime expirationDate = _stateStore.GetState().LicenseExpirationDate;
        // MinValue is taken to mean no expiration date is stored.
        if (expirationDate == DateTime.MinValue)
        {
            return;
        }

        // The cast truncates toward zero, so 0.6 days left counts as 0 and still falls in the
        // three-day band, and an already expired license with less than a day passed also yields
        // 0.
        int remainingDays = (int)(expirationDate - DateTime.Now).TotalDays;
        if (remainingDays < 0)
        {
            return;
        }

        // More than 15 days left resets the marker to 999, so all three bands can warn again
        // later. Exactly 15 days matches neither this reset nor any band and does nothing.
        if (remainingDays > 15)
        {
            _settingsManager.GetSettings().LicenseExpirationWarningLastDisplay = 999;
            _settingsManager.Save();
            return;
        }

        // Bands are tested from the narrowest up, so a jump straight to 2 days shows one warning
        // and stores 3, which also blocks the 7 and 14 warnings.
        if (remainingDays <= 3 &&
            _settingsManager.GetSettings().LicenseExpirationWarningLastDisplay > 3)
        {
            _settingsManager.GetSettings().LicenseExpirationWarningLastDisplay = 3;
            _settingsManager.Save();
            await DisplayLicenseWillSoonExpire();
        }
        else if (remainingDays <= 7 &&
            _settingsManager.GetSettings().LicenseExpirationWarningLastDisplay > 7)
        {
            _settingsManager.GetSettings().LicenseExpirationWarningLastDisplay = 7;
            _settingsManager.Save();
            await DisplayLicenseWillSoonExpire();
        }
        else if (remainingDays <= 14 &&
            _settingsManager.GetSettings().LicenseExpirationWarningLastDisplay > 14)
        {
            _settingsManager.GetSettings().LicenseExpirationWarningLastDisplay = 14;
            _settingsManager.Save();
            await DisplayLicenseWillSoonExpire();
        }
    }

    private async Task DisplayLicenseWillSoonExpire()
    {
        // Dispatcher.Invoke runs the delegate on the UI thread and returns its Task, which is then
        // awaited here.
        await Application.Current.Dispatcher.Invoke(ShowLicenseWillSoonExpireDialogAsync);
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "VSTHRD100:Avoid async void methods", Justification = "Part of protected events handling structure")]
    private async void ExitApplication()
    {
        await _dialogHostManager.ClearResultsAsync();
        Environment.Exit(0);
    }

    /// <summary>
    /// Skipped when another dialog has already been flagged or there is no running application.
    /// </summary>
    private async Task ShowUpdateAvailableWindow()
    {
        if (_isDialogDisplayed || Application.Current == null)
        {
            return;
        }

        await UiDispatcher.RunOnUiThreadAsync(ShowUpdateAvailableAsync);
    }

    /// <summary>
    /// The geometry properties read from the settings object, so a change reported as "Settings"
    /// has to be re-raised for the window to pick up the new values.
    /// </summary>
    private void SettingsManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "Settings")
        {
            RaisePropertyChanged2(nameof(Top));
            RaisePropertyChanged2(nameof(Width));
            RaisePropertyChanged2(nameof(Height));
            RaisePropertyChanged2(nameof(IsMaximized));
            RaisePropertyChanged2(nameof(IsMaximizeButtonVisible));
            RaisePropertyChanged2(nameof(IsRestoreButtonVisible));
        }
    }

    private async Task ShowLicenseWillSoonExpireDialogAsync()
    {
        // The flag is set before awaiting so the update dialog path sees a dialog as displayed and
        // stays closed.
        _isDialogDisplayed = true;
        await _dialogHostManager.SaveSettingsAsync();
    }

    private async Task ShowUpdateAvailableAsync()
    {
        // Checked again on the UI thread, because a license dialog may have set the flag after
        // ShowUpdateAvailableWindow made its own check.
        if (_isDialogDisplayed)
        {
            return;
        }

        _isDialogDisplayed = true;
        await _dialogHostManager.LoadSettingsAsync();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "VSTHRD100:Avoid async void methods", Justification = "Part of protected events handling structure")]
    private async void OpenVersionUpdate()
    {
        await _dialogHostManager.LoadSettingsAsync();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "VSTHRD100:Avoid async void methods", Justification = "Part of protected events handling structure")]
    private async void ShowAbout()
    {
        await _dialogHostManager.StopAllTestsAsync();
    }

    /// <summary>
    /// Reports the executor's current execution to the execution logger as a finished item labelled
    /// "Test".
    /// </summary>
    private void RunTest()
    {
        _executionLogger.OnItemFinished(_executionManager.Execution, "Test");
    }

    /// <summary>
    /// The command parameter is expected to be a Visual; the saved folder becomes the dialog's
    /// starting directory next time. Cancelling the dialog leaves both the file system and the
    /// settings unchanged.
    /// </summary>
    private void SaveScreenshot(object obj)
    {
        bool? result;
        SaveFileDialog screenshotDialog = new SaveFileDialog();
        screenshotDialog.Filter = _localizationManager["MainWindowViewModelSaveScreenshotDialogFilter"];
        screenshotDialog.InitialDirectory = _settingsManager.GetSettings().SaveScreenshotPath;
        // The default name is a localized prefix followed by the current date and the .png
        // extension.
        screenshotDialog.FileName = _localizationManager["MainWindowViewModelSaveScreenshotDialogFileName"] + DateTime.Now.ToString("yyyMMdd") + ".png";
        screenshotDialog.Title = _localizationManager["MainWindowViewModelChooseScreenshotLocation"];
        result = screenshotDialog.ShowDialog();
        if (result == true)
        {
            SaveScreenshot((Visual)obj, screenshotDialog.FileName);
            _settingsManager.GetSettings().SaveScreenshotPath = Path.GetDirectoryName(screenshotDialog.FileName);
        }
    }
}
