/*
 * Main-window dialog service built on a MaterialDesign DialogHost. The host is stored and read
 * back through SetDialogHost and GetDialogHost, and an open flag goes through IsDialogOpen and
 * SetDialogOpen. Each Show method returns a Task for one kind of dialog, and CloseDialog is their
 * counterpart.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;

public interface IMainWindowDialogService
{
    bool IsDialogOpen();
    void SetDialogOpen( bool isOpen );
    DialogHost GetDialogHost();
    void SetDialogHost( DialogHost dialogHost );
    Task ShowAboutDialogAsync();
    Task ShowUpdateDialogAsync();
    Task ShowLicenseDialogAsync();
    Task ShowSettingsDialogAsync();
    Task ShowResultDialogAsync( HwInfoTreeNode node );
    Task ShowAdvancedThreadSettingsDialogAsync( CpuLandaraAdvancedThreadSettings settings );
    Task ShowConfirmDialogAsync();
    Task ShowSelectionDialogAsync( List<int> indices );
    Task ShowScheduleDialogAsync( IRealTimeMonitoringViewModel viewModel );
    void CloseDialog();
}
