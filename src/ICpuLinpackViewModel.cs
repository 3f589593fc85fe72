/*
 * Contract for the Linpack configuration view model. It holds a settable config object plus
 * bindable version, thread mode and memory size, with a title, labels and tooltips for each
 * choice.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Interfaces.Models.Tests.CpuLinpack;

public interface ICpuLinpackViewModel : IConfigurable, INotifyPropertyChanged
{
    string VersionTitle { get; }

    /// <summary>
    /// Memory size is a string, so a text input can bind to it directly without numeric conversion
    /// in the view.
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

    /// <summary>
    /// Version has four labelled options, each with a tooltip: Amd64, V2012, V2019 and V2021.
    /// </summary>
    CpuLinpackVersion Version { get; set; }

    /// <summary>
    /// Thread mode has two labelled options: physical only, or physical and virtual.
    /// </summary>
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
