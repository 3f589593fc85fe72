/*
 * Contract for an advanced test page view model. It gathers child view models for usage
 * aggregation, progress, area monitoring, simple and complex scheduling, report buttons, the
 * stability certificate and license unlocking. It also carries the settable flags and read-only
 * Show flags that decide which of those panels the view displays.
 */
using System.ComponentModel;

public interface IAdvancedTestViewModel : IHeaderViewModel, INotifyPropertyChanged
{
    IMonitoringTabViewModel2 UsageAggregatorUserControlViewModel { get; }

    IProgressViewModel ProgressUserControlViewModel { get; }

    IMonitoringPageViewModel TestingAreaMonitoringUserControlViewModel { get; }

    bool IsAreaVisible { get; set; }

    IComplexScheduleViewModel ComplexScheduleUserControlViewModel { get; }

    bool ShowProgress { get; set; }

    /// <summary>
    /// Read-only, so the view can bind to this minimum height but cannot change it.
    /// </summary>
    int MinTestHeight { get; }

    IReportActionsViewModel TestButtonsUserControlViewModel { get; }

    bool IsStabilityCertificate { get; set; }

    bool ShowTestingControl { get; }

    bool ShowStabilityCertificateControl { get; }

    bool ShowUnlockWithLicenseUserControl { get; }

    IScheduleTestViewModel SimpleScheduleUserControlViewModel { get; }

    IStabilityCertificateViewModel StabilityCertificateUserControlViewModel { get; }

    IUnlockLicenseViewModel UnlockWithLicenseUserControlViewModel { get; }
}
