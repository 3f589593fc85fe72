/// <summary>
/// Bindable settings for the GPU Unreal test, backed by a replaceable GpuUnrealConfig. Its integer
/// settings fall into three groups by name: steady, variable and switch intensity. IntensityType
/// and two Visibility properties govern which group is shown. Every integer setting except
/// VariableIntensityIncreaseInterval has a read-only string twin for display. Titles, tooltips and
/// unit labels come as separate read-only strings.
/// </summary>
public interface IGpuUnrealViewModel : IConfigurable, System.ComponentModel.INotifyPropertyChanged
{
    GarteVio.Data.Tests.GpuUnreal.GpuUnrealConfig Config { get; set; }
    
    string GraphicCardToolTip { get; }
    
    string GraphicCardTitle { get; }
    
    /// <summary>
    /// Pairs a condition for showing the GPU selection window with the command that opens it.
    /// </summary>
    bool ShouldDisplaySelectGpuWindow { get; }
    
    System.Windows.Input.ICommand OpenSelectGpuWindow { get; }
    
    string TestTypeTitle { get; }
    
    string TestTypeToolTip { get; }
    
    string TestTypeSteady { get; }
    
    string TestTypeSteadyToolTip { get; }
    
    string TestTypeVariable { get; }
    
    string TestTypeVariableToolTip { get; }
    
    string SteadyIntensityCustomTitle { get; }
    
    string SteadyIntensityCustomTooltip { get; }
    
    int SteadyIntensity { get; set; }
    
    int VariableMinIntensity { get; set; }
    
    int VariableMaxIntensity { get; set; }
    
    int VariableIntensityIncreaseStep { get; set; }
    
    int VariableIntensityIncreaseInterval { get; set; }
    
    /// <summary>
    /// The selected item and its combo list share IInstructionSetItem. The list property is
    /// get-only, so only its contents can change through this interface.
    /// </summary>
    IInstructionSetItem SelectedSteadyIntensityType { get; set; }
    
    System.Collections.ObjectModel.ObservableCollection<IInstructionSetItem> SteadyIntensityTypeComboBoxItems { get; }
    
    GarteVio.Interfaces.Models.Tests.GpuUnreal.GpuUnrealIntensityType IntensityType { get; set; }
    
    /// <summary>
    /// Exposed as Visibility rather than bool, so XAML can bind it directly without a converter.
    /// </summary>
    System.Windows.Visibility IsSteadyIntensityVisible { get; }
    
    System.Windows.Visibility IsVariableIntensityVisible { get; }
    
    string TestTypeSwitch { get; }
    
    string TestTypeSwitchToolTip { get; }
    
    string VariableIntensityIntensityIncreaseTitle { get; }
    
    string VariableIntensityIntensityIncreaseEvery { get; }
    
    string VariableIntensityIntensityTitle { get; }
    
    string VariableIntensityIntensityTo { get; }
    
    string VariableIntensityIntensityIncreaseSeconds { get; }
    
    string SwitchIntensityFirstIntensityTitle { get; }
    
    string SwitchIntensitySecondIntensityTitle { get; }
    
    string SwitchIntensitySwitchEveryTitle { get; }
    
    /// <summary>
    /// The switch interval's unit label reads milliseconds, unlike the variable interval, which is
    /// in seconds or minutes.
    /// </summary>
    string SwitchIntensitySwitchEveryMilliseconds { get; }
    
    int SwitchIntensityFirstIntensity { get; set; }
    
    int SwitchIntensitySecondIntensity { get; set; }
    
    int SwitchIntensityInterval { get; set; }
    
    string SteadyIntensityIntensityTitle { get; }
    
    /// <summary>
    /// The string forms are get-only, so edits go through the matching integer setters.
    /// </summary>
    string VariableMinIntensityStr { get; }
    
    string SteadyIntensityStr { get; }
    
    string VariableMaxIntensityStr { get; }
    
    string VariableIntensityIncreaseStepStr { get; }
    
    string SwitchIntensityFirstIntensityStr { get; }
    
    string SwitchIntensitySecondIntensityStr { get; }
    
    string SwitchIntensityIntervalStr { get; }
    
    /// <summary>
    /// Read-only, so the license state cannot be changed from this view model's interface.
    /// </summary>
    bool HasLicense { get; }
    
    /// <summary>
    /// Chooses the unit of VariableIntensityIncreaseInterval; MinutesLabel and SecondsLabel name
    /// the two choices.
    /// </summary>
    bool IsVariableIntensityIncreaseIntervalInMinutes { get; set; }
    
    string MinutesLabel { get; }
    
    string SecondsLabel { get; }
    
    string VariableIntensityIntensityToolTip { get; }
    
    string VariableIntensityIntensityIncreaseToolTip { get; }
    
    string SwitchIntensityFirstIntensityToolTip { get; }
    
    string SwitchIntensitySecondIntensityToolTip { get; }
    
    string SwitchIntensitySwitchEveryToolTip { get; }
}
