/// <summary>
/// Contract for a controller around a MaterialDesign DialogHost. The host and an open flag are held
/// as state through paired get and set methods, and ResetDialog clears the dialog. The other
/// members are awaitable actions launched from dialogs: running and stopping tests, saving and
/// loading settings, showing a component, selecting GPUs, clearing results and applying a schedule.
/// </summary>
public interface IDialogHostController
{
    System.Threading.Tasks.Task StopAllTestsAsync();
    
    System.Threading.Tasks.Task StartAllTestsAsync();
    
    System.Threading.Tasks.Task SaveSettingsAsync();
    
    System.Threading.Tasks.Task LoadSettingsAsync();
    
    bool IsDialogOpen();
    void SetDialogOpen(bool p0);
    
    System.Threading.Tasks.Task ShowComponentAsync(HardwareComponent p0);
    
    System.Threading.Tasks.Task RunTestStepAsync(CpuThreadSettings p0);
    
    System.Threading.Tasks.Task ClearResultsAsync();
    
    System.Threading.Tasks.Task SelectGpusAsync(System.Collections.Generic.List<int> p0);
    
    System.Threading.Tasks.Task ApplyScheduleAsync(ExecutionDto p0);
    MaterialDesignThemes.Wpf.DialogHost GetDialogHost();
    void SetDialogHost(MaterialDesignThemes.Wpf.DialogHost p0);
    
    void ResetDialog();
}
