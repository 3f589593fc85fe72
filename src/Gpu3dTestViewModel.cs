/*
 * Declares the GPU 3D test page contract. It holds read-only title, tooltip and label strings, and
 * settable values for the config, mode, usage limit and shader-complexity selection. It also has a
 * visibility flag and a command for a GPU selection window. Implementers must also provide
 * IConfigurable and the PropertyChanged event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Interfaces.Models.Tests.Gpu3d;

public interface Gpu3dTestViewModel : IConfigurable, INotifyPropertyChanged
{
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
    ObservableCollection<IKeyValueItem> ShaderComplexityComboBoxItems { get; }
    IKeyValueItem SelectedShaderComplexity { get; set; }

    bool ShouldDisplaySelectGpuWindow { get; }
    ICommand OpenSelectGpuWindow { get; }
}
