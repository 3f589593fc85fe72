/*
 * Contract for the main test selection view model. It exposes one child view model per test type,
 * the settable SelectedTestType with the chosen test's view model as IConfigurable, and the
 * current period. It also provides separate duration editors for complex and simple schedules, a
 * name and description tooltip for each test, and HasLicense with an unlock view model for
 * licensing.
 */
using System.ComponentModel;
using GarteVio.Models.Tests;

public interface IMainViewModel : INotifyPropertyChanged
{
    ITestConfig2 Period { get; set; }

    ICpuLandaraPageViewModel CpuLandaraUserControlViewModel { get; }

    ICpuLinpackViewModel CpuLinpackUserControlViewModel { get; }

    IGpuUnrealViewModel GpuUnrealUserControlViewModel { get; }

    IPowerSupplyTestViewModel PowerSupplyUserControlViewModel { get; }

    IVramSettingsViewModel VramUserControlViewModel { get; }

    IMemoryConfigViewModel MemoryUserControlViewModel { get; }

    IMonitoringOnlyPageViewModel MonitoringOnlyUserControlViewModel { get; }

    IDurationViewModel ComplexSchedulePeriodDurationUserControlViewModel { get; }

    IDurationInputViewModel SimpleSchedulePeriodDurationUserControlViewModel { get; }

    TestType SelectedTestType { get; set; }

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
    /// Read-only and typed as IConfigurable, so callers reach the chosen test's settings without
    /// knowing its concrete type.
    /// </summary>
    IConfigurable SelectedTestViewModel { get; }

    /// <summary>
    /// Exposed as a concrete class, unlike most sibling child view models, which are typed as
    /// interfaces.
    /// </summary>
    Gpu3dTestViewModel Gpu3dUserControlViewModel { get; }

    string GpuUnrealDescriptionToolTip { get; }

    string GpuUnrealName { get; }

    bool HasLicense { get; }

    IUnlockLicenseViewModel UnlockWithLicenseUserControlViewModel { get; }
}
