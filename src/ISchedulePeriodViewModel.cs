/// <summary>
/// Bindable editor for one schedule period. It holds the period, one child view model for each of
/// eight test kinds, two duration editors, and a name and description tooltip for each of those
/// eight tests. SelectedTestType picks the test, and SelectedTestViewModel exposes a test settings
/// view model through the shared IConfigurable interface. A license flag and an unlock view model
/// sit alongside.
/// </summary>
public interface ISchedulePeriodViewModel : System.ComponentModel.INotifyPropertyChanged
{
    ITestSchedulePeriod Period { get; set; }
    ICpuLandaraViewModel2 CpuLandaraUserControlViewModel { get; }
    
    ICpuLinpackViewModel CpuLinpackUserControlViewModel { get; }
    
    IGpuUnrealViewModel GpuUnrealUserControlViewModel { get; }
    
    IPowerSupplyViewModel PowerSupplyUserControlViewModel { get; }
    
    IVramViewModel VramUserControlViewModel { get; }
    
    IMemoryViewModel MemoryUserControlViewModel { get; }
    
    IMonitoringOnlyViewModel MonitoringOnlyUserControlViewModel { get; }
    /// <summary>
    /// The two duration editors have different types: IDurationSettings for complex periods and
    /// ITestDurationViewModel for simple ones.
    /// </summary>
    IDurationSettings ComplexSchedulePeriodDurationUserControlViewModel { get; }
    
    ITestDurationViewModel SimpleSchedulePeriodDurationUserControlViewModel { get; }
    
    
    GarteVio.Models.Tests.TestType SelectedTestType { get; set; }
    
    string CpuLandaraDescriptionToolTip { get; }
    
    string CpuLinpackDescriptionToolTip { get; }
    
    string Gpu3dDescriptionToolTip { get; }
    
    string VramDescriptionToolTip { get; }
    
    string PowerSupplyDescriptionToolTip { get; }
    
    string MonitoringOnlyDescriptionToolTip { get; }
    
    string MemoryDescriptionToolTip { get; }
    
    string CpuLandaraName { get; }
    
    string CpuLinpackName { get; }
    
    string Gpu3dName { get; }
    
    string VramName { get; }
    
    string PowerSupplyName { get; }
    
    string MemoryName { get; }
    
    string MonitoringOnlyName { get; }
    
    /// <summary>
    /// Get-only; it changes only through SelectedTestType or the implementation.
    /// </summary>
    IConfigurable SelectedTestViewModel { get; }
    
    /// <summary>
    /// The Gpu3d and GpuUnreal members are declared apart from the other six but follow the same
    /// view model, name and tooltip pattern.
    /// </summary>
    IGpu3dViewModel Gpu3dUserControlViewModel { get; }
    
    string GpuUnrealDescriptionToolTip { get; }
    
    string GpuUnrealName { get; }
    
    bool HasLicense { get; }
    
    IUnlockWithLicenseViewModel UnlockWithLicenseUserControlViewModel { get; }
}
