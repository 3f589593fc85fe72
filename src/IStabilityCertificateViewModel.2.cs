/*
 * Bindable certificate page contract: four certificate kinds, system, CPU, GPU and memory, each
 * with title, tooltip and config view model, plus a shared schedule, a start test command with its
 * Visibility and a coming-soon view model.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GarteVio.Models.StabilityCertificate;

public interface IStabilityCertificateViewModel : INotifyPropertyChanged
{
    ISchedule Schedule { get; }

    ICommand StartTestCommand { get; }

    string SystemTitle { get; }

    string SystemToolTip { get; }

    string CpuTitle { get; }

    string CpuToolTip { get; }

    string GpuTitle { get; }

    string GpuToolTip { get; }

    string MemoryTitle { get; }

    string MemoryToolTip { get; }

    /// <summary>
    /// The only settable member; every other member here is read-only.
    /// </summary>
    StabilityCertificateType SelectedStabilityCertificateType { get; set; }

    IStabilityCertificateConfig SystemStabilityCertificateConfigUserControlViewModel { get; }

    IStabilityCertificateConfig CpuStabilityCertificateConfigUserControlViewModel { get; }

    IStabilityCertificateConfig GpuStabilityCertificateConfigUserControlViewModel { get; }

    IStabilityCertificateConfig MemoryStabilityCertificateConfigUserControlViewModel { get; }

    IComingSoonView StabilityCertificateComingSoonUserControlViewModel { get; }

    Visibility IsStartTestCommandVisible { get; }
}
