/*
 * Bindable Linpack settings: the version, thread mode and memory size, each with a title or label
 * and a tooltip for the view, backed by a CpuLinpackConfig that can be read or replaced whole.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Interfaces.Models.Tests.CpuLinpack;

#pragma warning disable 1591

public interface ICpuLinpackViewModel : IConfigurable, INotifyPropertyChanged {
    string VersionTitle { get; }
    /// <summary>
    /// Memory is typed as a string, not a number, so a value may not be numeric.
    /// </summary>
    string MemoryMb { get; set; }
    string VersionToolTip { get; }
    string MemoryToolTip { get; }
    CpuLinpackConfig Config { get; set; }
    string VersionAmd64Label { get; }
    string VersionAmd64ToolTip { get; }
    string VersionV2012Label { get; }
    string VersionV2012ToolTip { get; }
    string VersionV2019Label { get; }
    string VersionV2019ToolTip { get; }
    CpuLinpackVersion Version { get; set; }
    CpuLinpackThreads Threads { get; set; }
    string ThreadsTitle { get; }
    string ThreadsToolTip { get; }
    string ThreadsPhysicalOnlyLabel { get; }
    string ThreadsPhysicalOnlyToolTip { get; }
    string ThreadsPhysicalAndVirtualLabel { get; }
    string ThreadsPhysicalAndVirtualToolTip { get; }
    string MemoryTitle { get; }
    string VersionV2021Label { get; }
    string VersionV2021ToolTip { get; }
}
