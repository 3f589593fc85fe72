/*
 * Bindable settings for the 3D GPU test: usage limit, shader complexity picked from a combo box,
 * error detection mode and the target graphics card, each with labels and tooltips, all backed by
 * a Gpu3dConfig.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Interfaces.Models.Tests.Gpu3d;

#pragma warning disable 1591

public interface IGpu3dViewModel : IConfigurable, INotifyPropertyChanged {
    string UsageLimitLabel { get; }
    int UsageLimit { get; set; }
    string ShaderComplexityToolTip { get; }
    Gpu3dConfig Config { get; set; }
    string UsageLimitToolTip { get; }
    string GraphicCardToolTip { get; }
    string GraphicCardTitle { get; }
    string ErrorDetectionTitle { get; }
    string ErrorDetectionToolTip { get; }
    string ErrorDetectionEnabled { get; }
    string ErrorDetectionDisabled { get; }
    Gpu3dMode Mode { get; set; }
    string ShaderComplexityTitle { get; }
    ObservableCollection<ISettingItem> ShaderComplexityComboBoxItems { get; }
    /// <summary>
    /// The selected complexity is nullable, so there may be no choice selected.
    /// </summary>
    ISettingItem? SelectedShaderComplexity { get; set; }
    bool ShouldDisplaySelectGpuWindow { get; }
    ICommand OpenSelectGpuWindow { get; }
}
