/*
 * Declares WPF view-model contracts, each extending INotifyPropertyChanged so bound views can be
 * told of changes. They expose localized label strings, ICommand members for buttons, and child
 * view models that nest: IMainViewModel holds the area screens, and those hold their panels.
 * Result views share IPropertyCollection and a SetResult method that takes one result type each.
 * Most members are get-only, so where a settable member does appear it marks the values a view or
 * caller is meant to change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Settings;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Interfaces.Models.Benchmark;
using GarteVio.Interfaces.Models.Tests.Memory;
using GarteVio.Models.Schedule;
using GarteVio.Models.Tests;
using GarteVio.Providers.Icons;
using SelneVel.ViewModels.Benchmark;
using OxyPlot;

/// <summary>
/// The CPU and memory benchmark panels are both typed as IClosable, so they share one member set.
/// </summary>
public interface BenchmarkAreaViewModel : AreaViewModel, INotifyPropertyChanged
{
    IWaitingViewModel WaitingUserControlViewModel { get; }
    ILogViewModel LogUserControlViewModel { get; }
    ITestTimerViewModel ProgressUserControlViewModel { get; }
    IBenchmarkScoresViewModel BenchmarkScoreUserControlViewModel { get; }
    /// <summary>
    /// IsMonitoringEnabled and IsScheduleExecuting are get-only, while IsAreaVisible can be set.
    /// </summary>
    bool IsMonitoringEnabled { get; }
    bool IsAreaVisible { get; set; }
    IClosable CpuBenchmarkUserControlViewModel { get; }
    IClosable MemoryBenchmarkUserControlViewModel { get; }
    /// <summary>
    /// This settable TestType is a separate member from IBenchmarkScoresViewModel.SelectedTestType.
    /// </summary>
    TestType SelectedBenchmark { get; set; }
    string BenchCpuName { get; }
    string BenchMemoryName { get; }
    bool IsScheduleExecuting { get; }
}

public interface BenchmarkConfigViewModel : INotifyPropertyChanged
{
    string BenchToRunTitle { get; }
    string BenchToRunAll { get; }
    string BenchToRunAllToolTip { get; }
    string BenchToRunSpecific { get; }
    string BenchToRunSpecificToolTip { get; }
    /// <summary>
    /// Run is the only settable member, and the strings are all get-only.
    /// </summary>
    BenchmarkToRun Run { get; set; }
}

public interface IComingSoonView : INotifyPropertyChanged
{
    string ComingSoonLabel { get; }
}

public interface TestButtonsViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Every command and visibility flag here is get-only, so a bound view can read them but not
    /// replace them.
    /// </summary>
    ICommand CancelTestCommand { get; }
    ICommand DontSaveReportCommand { get; }
    ICommand SaveReportCommand { get; }
    bool IsBenchmark { get; }
    bool IsScheduleExecuting { get; }
    bool IsUploadbenchmarkVisible { get; }
    bool IsSaveReportVisible { get; }
    bool IsStabilityCertificate { get; }
    ICommand OpenStabilityCertificateCommand { get; }
    LandaraScheduleType ScheduleType { get; }
    bool IsOpenStabilityCertificateVisible { get; }
    ICommand RetryUploadCommand { get; }
    bool IsRetryUploadVisible { get; }
}

public interface ICpuLinpackResultViewModel : IPropertyCollection, INotifyPropertyChanged
{
    /// <summary>
    /// The same SetResult shape appears on the memory benchmark, GPU 3D, power supply and memory
    /// result views, each with its own result type.
    /// </summary>
    void SetResult(CpuLinpackTestResult result);
}

public interface IClosable : INotifyPropertyChanged
{
    ICommand StartTestCommand { get; }
    ITestTimerViewModel ProgressUserControlViewModel { get; }
    ITestSchedulePeriod Period { get; }
    bool ShowProgress { get; }
    /// <summary>
    /// Both lists are settable plain List values, and List raises no collection-change events, so a
    /// view is told of changes only when a whole new list is assigned.
    /// </summary>
    List<IScoreResult> BenchmarkScoreCardsUserControlViewModels { get; set; }
    /// <summary>
    /// ExpanderPanelHeight can be set, while ExpanderContentHeight is get-only.
    /// </summary>
    double ExpanderPanelHeight { get; set; }
    double ExpanderContentHeight { get; }
    List<BenchmarkScoreRankViewModel> BenchmarkScoreRankUserControlViewModels { get; set; }
    BenchmarkConfigViewModel BenchmarkConfigUserControlViewModel { get; }
}

public interface IMonitoringScreen : AreaViewModel, INotifyPropertyChanged
{
    IMonitoringPanelViewModel MonitoringAreaMonitoringUserControlViewModel { get; }
    string MonitoringTitle { get; }
    /// <summary>
    /// IsAreaVisible is the only settable member here.
    /// </summary>
    bool IsAreaVisible { get; set; }
}

public interface IMainScreen : AreaViewModel, INotifyPropertyChanged
{
    /// <summary>
    /// ShowProgress and IsStabilityCertificate can be set, while the three Show...Control flags are
    /// get-only.
    /// </summary>
    ISensorCardViewModel UsageAggregatorUserControlViewModel { get; }
    ITestTimerViewModel ProgressUserControlViewModel { get; }
    IMonitoringViewModel TestingAreaMonitoringUserControlViewModel { get; }
    bool IsAreaVisible { get; set; }
    ISchedulePanelViewModel ComplexScheduleUserControlViewModel { get; }
    bool ShowProgress { get; set; }
    /// <summary>
    /// IDialog also declares an int MinTestHeight.
    /// </summary>
    int MinTestHeight { get; }
    TestButtonsViewModel TestButtonsUserControlViewModel { get; }
    bool IsStabilityCertificate { get; set; }
    bool ShowTestingControl { get; }
    bool ShowStabilityCertificateControl { get; }
    bool ShowUnlockWithLicenseUserControl { get; }
    IScheduleViewModel SimpleScheduleUserControlViewModel { get; }
    IStabilityCertificateViewModel StabilityCertificateUserControlViewModel { get; }
    IUnlockWithLicenseViewModel UnlockWithLicenseUserControlViewModel { get; }
}

public interface BenchmarkScoreRankViewModel : INotifyPropertyChanged
{
    string CurrentTitle { get; }
    string BestTitle { get; }
    IBarChartViewModel LandaraBarGraphUserControlViewModel { get; }
    /// <summary>
    /// A score can be given either through this setter or through LoadScore.
    /// </summary>
    TestRecordBase Score { get; set; }
    string GlobalRank { get; }
    string GlobalBestRank { get; }
    string SameHardwareRank { get; }
    string SameHardwareBestRank { get; }
    string SameHardwareTitle { get; }
    string Title { get; }
    /// <summary>
    /// IsExpanded has both a setter and SetExpanded, while IsTesting is get-only and changes only
    /// through SetIsTesting.
    /// </summary>
    bool IsExpanded { get; set; }
    string GlobalTitle { get; }
    bool HasLicense { get; }
    LicenseRequiredViewModel BenchmarkScoreRankLicenseRequiredUserControlViewModel { get; }
    string WaitingTitle { get; }
    string ErrorMessage { get; }
    ICommand OpenBrowserCommand { get; }
    string OpenBrowserToolTip { get; }
    string UploadDisabledTitle { get; }
    /// <summary>
    /// The rank state is a BenchmarkRankState value with no setter.
    /// </summary>
    BenchmarkRankState State { get; }
    string LicenseInvalidTitle { get; }
    bool IsTesting { get; }
    void LoadScore(TestRecordBase score);
    void SetIsTesting(bool isTesting);
    void SetExpanded(bool isExpanded);
}

public interface IMemoryBenchmarkViewModel : IPropertyCollection, INotifyPropertyChanged
{
    void SetResult(MemoryBenchmarkTestResult result);
}

public interface IPlotViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Both members are OxyPlot types and get-only, so the plot objects themselves are fixed while
    /// their contents may change.
    /// </summary>
    PlotModel Model { get; }
    PlotController PlotController { get; }
}

public interface ITestViewModel : IPropertyCollection, INotifyPropertyChanged
{
    void SetResult(Gpu3dTestResult result);
}

public interface ComponentOverviewViewModel2 : INotifyPropertyChanged
{
    LandaraPackIconKind TitleIcon { get; }
    string Name { get; }
    /// <summary>
    /// Properties is an ObservableCollection, so items added or removed raise collection-change
    /// events to the view.
    /// </summary>
    ObservableCollection<ITitledValue> Properties { get; }
}

public interface IDialogLauncher
{
    /// <summary>
    /// The single member is awaited as a Task.
    /// </summary>
    Task RunAsync();
}

public interface IMainViewModel : INotifyPropertyChanged
{
    string Title { get; set; }
    ICommand OpenVersionUpdateCommand { get; }
    ICommand TestCommand { get; }
    string VersionStr { get; }
    /// <summary>
    /// Window position and size are ints that can be set.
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
    /// <summary>
    /// IsMaximized can be set, while the maximize and restore button flags are get-only.
    /// </summary>
    bool IsMaximized { get; set; }
    string RestoreToolTip { get; }
    IMainScreen TestingAreaUserControlViewModel { get; }
    AreaViewModel SelectedAreaUserControlViewModel { get; }
    ISysInfoViewModel SysInfoAreaUserControlViewModel { get; }
    bool AutoUpdate { get; }
    IMonitoringScreen MonitoringAreaUserControlViewModel { get; }
    string TestAreaLabel { get; }
    string MonitorAreaLabel { get; }
    string SysInfoAreaLabel { get; }
    ICommand AboutCommand { get; }
    /// <summary>
    /// SelectedArea is a settable AreaEnum, while SelectedAreaUserControlViewModel is get-only.
    /// </summary>
    AreaEnum SelectedArea { get; set; }
    bool IsMonitoringEnabled { get; }
    string SettingsAreaLabel { get; }
    ISettingsViewModel SettingsAreaUserControlViewModel { get; }
    IVersionUpdateViewModel VersionUpdater { get; }
    bool IsNewerVersionAvailable { get; }
    bool IsScheduleExecuting { get; }
    string BenchmarkAreaLabel { get; }
    BenchmarkAreaViewModel BenchmarkAreaUserControlViewModel { get; }
    bool IsMaximizeButtonVisible { get; }
    bool IsRestoreButtonVisible { get; }
    /// <summary>
    /// These two commands are typed as RelayCommand and can be set, unlike the get-only ICommand
    /// members.
    /// </summary>
    RelayCommand LastStatusCommand { get; set; }
    RelayCommand ShowLicenseWillSoonExpireCommand { get; set; }
    string StabilityCertificateAreaLabel { get; }
    /// <summary>
    /// This member is a WPF Visibility value, not a bool.
    /// </summary>
    Visibility IsTestingAreaVisible { get; }
    void StopScheduleService();
    /// <summary>
    /// The argument is a MaterialDesignThemes DialogHost.
    /// </summary>
    void OnDialogOpened(DialogHost dialogHost);
    Task CheckLicenseExpirationAsync();
}

public interface IPeriodButtonViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// Period can be set, while Icon, Name and the string Duration are get-only.
    /// </summary>
    ITestSchedulePeriod Period { get; set; }
    LandaraPackIconKind Icon { get; }
    string Name { get; }
    string Duration { get; }
}

public interface IPowerSupplyView : IPropertyCollection, INotifyPropertyChanged
{
    void SetResult(PowerSupplyTestResult result);
}

public interface IBenchmarkScoresViewModel : INotifyPropertyChanged
{
    /// <summary>
    /// CPU cards and memory cards use different element types, IScoreViewModel and IHardwareView.
    /// </summary>
    List<IScoreViewModel> CpuBenchmarkScoreCardUserControlViewModels { get; }
    List<IHardwareView> MemoryBenchmarkScoreCardUserControlViewModels { get; }
    string CpuBenchTitle { get; }
    string MemoryBenchTitle { get; }
    TestType SelectedTestType { get; set; }
}

public interface DialogContext
{
    /// <summary>
    /// DialogContext does not extend INotifyPropertyChanged, so it declares no change notification.
    /// </summary>
    string SpecialThanksStr { get; }
    string LicenseStr { get; }
    ICommand OpenBrowserCommand { get; }
    string VersionStr { get; }
}

public interface IRefreshable : INotifyPropertyChanged
{
    string MonitoringTitle { get; }
    /// <summary>
    /// The graph view models sit in an ObservableCollection, and BuildGraphViewModels and
    /// ResizeGraphs take no arguments.
    /// </summary>
    ObservableCollection<ISensorGraphViewModel2> OxyGraphSingleLineReportUserControlViewModels { get; }
    string TitleLabel { get; }
    string VersionStr { get; }
    ILogViewModel LogUserControlViewModel { get; }
    ITestTimerViewModel ProgressUserControlViewModel { get; }
    void BuildGraphViewModels();
    void ResizeGraphs();
}

public interface ITabItemViewModel : INotifyPropertyChanged
{
    string Title { get; }
    LandaraPackIconKind LandaraPackIconKind { get; set; }
    IUpdatableItem UsageUserControlViewModel { get; set; }
    /// <summary>
    /// Initialize takes the same two values that the two settable properties hold.
    /// </summary>
    void Initialize(LandaraPackIconKind iconKind, IUpdatableItem usageViewModel);
}

public interface IDialog : INotifyPropertyChanged
{
    ITestTimerViewModel ProgressUserControlViewModel { get; }
    /// <summary>
    /// RealTimeScheduleExecution is the only settable member and takes an ExecutionDto.
    /// </summary>
    ExecutionDto RealTimeScheduleExecution { get; set; }
    ISensorMonitoringViewModel LastStatusMonitoringUserControlViewModel { get; }
    int DialogWidth { get; }
    int DialogHeight { get; }
    string DialogTitle { get; }
    ISensorCardViewModel UsageAggregatorUserControlViewModel { get; }
    int MinTestHeight { get; }
    bool IsMonitoringEnabled { get; }
    /// <summary>
    /// The close action is a get-only ICommand.
    /// </summary>
    ICommand CloseDialogCommand { get; }
}

public interface LicenseRequiredViewModel : INotifyPropertyChanged
{
    string LicenseRequiredLabel { get; }
    ICommand OpenBrowserCommand { get; }
    /// <summary>
    /// All three members are get-only.
    /// </summary>
    string HelpUsLabel { get; }
}

public interface IMemoryViewModel : IConfigurable, INotifyPropertyChanged
{
    MemoryConfig Config { get; set; }
    string MemoryMbLabel { get; }
    /// <summary>
    /// MemoryMb and FixedThreadCount are settable strings, while MemoryPercent is a settable int.
    /// </summary>
    string MemoryMb { get; set; }
    IInstructionSetItem SelectedInstructionSet { get; set; }
    string InstructionSetTitle { get; }
    string InstructionSetToolTip { get; }
    string MemoryMbToolTip { get; }
    int MemoryPercent { get; set; }
    string MemoryPercentLabel { get; }
    string MemoryPercentToolTip { get; }
    ObservableCollection<IInstructionSetItem> InstructionSetComboBoxItems { get; }
    string MemoryTitle { get; }
    string MemoryToolTip { get; }
    /// <summary>
    /// MemUnit and IsMemoryInMiB are both settable.
    /// </summary>
    MemoryMemUnit MemUnit { get; set; }
    string ThreadsTitle { get; }
    string ThreadsToolTip { get; }
    string ThreadsAutoTitle { get; }
    string ThreadsAutoToolTip { get; }
    string ThreadsFixedTitle { get; }
    string ThreadsFixedToolTip { get; }
    /// <summary>
    /// Threads is a settable MemoryThreads value, and FixedThreadCount is a separate string.
    /// </summary>
    MemoryThreads Threads { get; set; }
    string FixedThreadCount { get; set; }
    bool IsMemoryInMiB { get; set; }
    string ThreadCountTitle { get; }
    string ThreadCountToolTip { get; }
}

public interface GpuOverviewViewModel : ComponentOverviewViewModel2, INotifyPropertyChanged
{
    /// <summary>
    /// ModelFactory.CreateHwInfoDescriptor returns the IHwInfoDescriptor type that this method
    /// takes.
    /// </summary>
    void Initialize(IHwInfoDescriptor descriptor);
}

public interface ITestResultView : IPropertyCollection, INotifyPropertyChanged
{
    /// <summary>
    /// This result view takes a MemoryTestResult.
    /// </summary>
    void SetResult(MemoryTestResult result);
}
