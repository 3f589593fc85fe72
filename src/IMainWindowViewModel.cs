/*
 * Main window contract: window geometry, maximize and restore state, and resize mode. It holds one
 * child view model and one label per area (testing, monitoring, system info, settings, benchmark),
 * with SelectedArea choosing among them. It also has commands for about, screenshot and version
 * update, the version updater with a newer-version flag, and loading and schedule flags.
 * Initialize, AttachDialogHost and CloseAsync are the lifecycle methods.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Settings;

public interface IMainWindowViewModel : INotifyPropertyChanged
{
    string Title { get; set; }
    ICommand OpenVersionUpdateCommand { get; }
    ICommand TestCommand { get; }
    string VersionStr { get; }
    /// <summary>
    /// Top, Left, Height and Width are whole-number ints with setters.
    /// </summary>
    int Top { get; set; }
    int Left { get; set; }
    ICommand ScreenShotCommand { get; }
    string ScreenshotToolTip { get; }
    string UpdateAvailableToolTip { get; }
    string MinimizeToolTip { get; }
    string CloseToolTip { get; }
    string AboutToolTip { get; }
    bool IsLoading { get; }
    int Height { get; set; }
    int Width { get; set; }
    string MaximizeToolTip { get; }
    bool IsMaximized { get; set; }
    string RestoreToolTip { get; }
    IAdvancedTestViewModel TestingAreaUserControlViewModel { get; }
    IHeaderViewModel SelectedAreaUserControlViewModel { get; }
    ISysInfoViewModel2 SysInfoAreaUserControlViewModel { get; }
    bool AutoUpdate { get; }
    IMonitoringTabViewModel MonitoringAreaUserControlViewModel { get; }
    string TestAreaLabel { get; }
    string MonitorAreaLabel { get; }
    string SysInfoAreaLabel { get; }
    ICommand AboutCommand { get; }
    AreaEnum SelectedArea { get; set; }
    bool IsMonitoringEnabled { get; }
    string SettingsAreaLabel { get; }
    ISettingsViewModel SettingsAreaUserControlViewModel { get; }
    IVersionUpdater VersionUpdater { get; }
    bool IsNewerVersionAvailable { get; }
    bool IsScheduleExecuting { get; }
    string BenchmarkAreaLabel { get; }
    IBenchmarkViewModel BenchmarkAreaUserControlViewModel { get; }
    /// <summary>
    /// Maximize and restore button visibility are two read-only flags beside the settable
    /// IsMaximized.
    /// </summary>
    bool IsMaximizeButtonVisible { get; }
    bool IsRestoreButtonVisible { get; }
    /// <summary>
    /// A concrete RelayCommand with a setter, unlike the read-only ICommand properties above, so
    /// the command can be replaced after construction.
    /// </summary>
    RelayCommand LastStatusCommand { get; set; }
    RelayCommand ShowLicenseWillSoonExpireCommand { get; set; }
    string StabilityCertificateAreaLabel { get; }
    /// <summary>
    /// Exposed as Visibility rather than bool, so it binds directly to a Visibility property.
    /// </summary>
    Visibility IsTestingAreaVisible { get; }
    ResizeMode CanResize { get; set; }

    void Initialize();
    void AttachDialogHost( DialogHost dialogHost );
    /// <summary>
    /// Returns a Task, so the window's shutdown work can be awaited.
    /// </summary>
    Task CloseAsync();
}
