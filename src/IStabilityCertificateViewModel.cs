/*
 * Bindable stability certificate screen with a schedule and a start command whose Visibility is
 * exposed. Title and tooltip labels cover four certificate kinds: system, CPU, GPU and memory.
 * Each kind has its own config view model of the same interface, next to a settable selected
 * certificate type and a coming-soon view model.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using GarteVio.Models.StabilityCertificate;

public interface IStabilityCertificateViewModel : INotifyPropertyChanged
{
    ITestSchedule Schedule { get; }

    ICommand StartTestCommand { get; }

    string SystemTitle { get; }

    string SystemToolTip { get; }

    string CpuTitle { get; }

    string CpuToolTip { get; }

    string GpuTitle { get; }

    string GpuToolTip { get; }

    string MemoryTitle { get; }

    string MemoryToolTip { get; }

    StabilityCertificateType SelectedStabilityCertificateType { get; set; }

    IStabilityCertificateConfigViewModel SystemStabilityCertificateConfigUserControlViewModel { get; }

    IStabilityCertificateConfigViewModel CpuStabilityCertificateConfigUserControlViewModel { get; }

    IStabilityCertificateConfigViewModel GpuStabilityCertificateConfigUserControlViewModel { get; }

    IStabilityCertificateConfigViewModel MemoryStabilityCertificateConfigUserControlViewModel { get; }

    IComingSoonViewModel StabilityCertificateComingSoonUserControlViewModel { get; }

    Visibility IsStartTestCommandVisible { get; }
}
