/*
 * Builds the system information part of a report. The constructor asks the provider factory for
 * one table view model per CPU and per GPU, one for the motherboard, and one for memory followed
 * by one per memory SPD entry. These collections are filled once and only exposed afterwards.
 * Section labels are read from the localizer on each get. A language change raises PropertyChanged
 * with an empty name, which tells bindings that every property changed, so the labels are read
 * again.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Shell;
using GarteVio.Providers.Languages;
using GarteVio.Models.SysInfo;
using SelneVel.Properties;
using SelneVel.ViewModelFactories;
using GarteVio.Models;
using GarteVio.Misc;

namespace GarteVio.Providers.Report
{
    public class SysInfoReportUserControlViewModel : ReportViewModelBase
    {
        private readonly ILocalizer _translator;
        /// <summary>
        /// One table per CPU reported by the system info, in the order GetSysInfos returns them.
        /// </summary>
        private readonly ObservableCollection<SysInfoTableViewModel> _cpuSysInfoTableUserControlViewModels;
        private readonly ObservableCollection<SysInfoTableViewModel> _gpuSysInfoTableUserControlViewModels;
        private readonly ObservableCollection<SysInfoTableViewModel> _motherboardSysInfoTableUserControlViewModels;
        private readonly ObservableCollection<SysInfoTableViewModel> _memorySysInfoTableUserControlViewModels;

        public SysInfoReportUserControlViewModel(SysInfo2 sysInfo, ProviderFactory providerFactory, ILocalizer translator)
        {
            _cpuSysInfoTableUserControlViewModels = new ObservableCollection<SysInfoTableViewModel>();
            _gpuSysInfoTableUserControlViewModels = new ObservableCollection<SysInfoTableViewModel>();
            _motherboardSysInfoTableUserControlViewModels = new ObservableCollection<SysInfoTableViewModel>();
            _memorySysInfoTableUserControlViewModels = new ObservableCollection<SysInfoTableViewModel>();

            // No CPUs or GPUs leaves the matching collection empty. The motherboard and memory
            // collections always get at least one entry.
            foreach (var cpuInfo in sysInfo.CpuInfos.GetSysInfos())
            {
                _cpuSysInfoTableUserControlViewModels.Add(providerFactory.Create(SysInfoClass.Cpu, cpuInfo.GetSysInfoData()));
            }

            foreach (var gpuInfo in sysInfo.GpuInfos.GetSysInfos())
            {
                _gpuSysInfoTableUserControlViewModels.Add(providerFactory.Create(SysInfoClass.Gpu, gpuInfo.GetSysInfoData()));
            }

            _motherboardSysInfoTableUserControlViewModels.Add(providerFactory.Create(SysInfoClass.Motherboard, sysInfo.MotherboardInfos.GetSysInfoData()));

            // The first memory entry is the overall memory summary. The SPD entries follow it in
            // the order GetMemorySpds returns them.
            _memorySysInfoTableUserControlViewModels.Add(providerFactory.Create(SysInfoClass.Memory, sysInfo.MemoryInfos.GetSysInfoData()));
            foreach (var memorySpd in sysInfo.MemoryInfos.GetSysInfoData().GetMemorySpds())
            {
                _memorySysInfoTableUserControlViewModels.Add(providerFactory.Create(SysInfoClass.Memory, memorySpd));
            }

            _translator = translator;
            // An empty property name means every property changed, so all localized labels refresh
            // after a language switch.
            _translator.PropertyChanged += (sender, args) => { OnPropertyChanged(string.Empty); };
        }

        public ObservableCollection<SysInfoTableViewModel> CpuSysInfoTableUserControlViewModels => _cpuSysInfoTableUserControlViewModels;
        public ObservableCollection<SysInfoTableViewModel> GpuSysInfoTableUserControlViewModels => _gpuSysInfoTableUserControlViewModels;
        public ObservableCollection<SysInfoTableViewModel> MotherboardSysInfoTableUserControlViewModels => _motherboardSysInfoTableUserControlViewModels;
        public ObservableCollection<SysInfoTableViewModel> MemorySysInfoTableUserControlViewModels => _memorySysInfoTableUserControlViewModels;

        public string Title => _translator[Text.SystemInformation];
        public string CpuLabel => _translator[Text.CPU];
        public string MotherboardLabel => _translator[Text.Motherboard];
        public string MemoryLabel => _translator[Text.Memory];
        public string GpuLabel => _translator[Text.GPU];

        /// <summary>
        /// Raised by this class for localizer changes; bindings listen here.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
