/*
 * Exposes the CPU benchmark settings to binding: which benchmarks to run, the thread mode and the
 * instruction set. These are backed by a CpuBenchmarkConfig that can be replaced as a whole
 * through Config. Label and tooltip texts are looked up by key in the app settings. Any change in
 * the app settings raises a refresh of every property, so all bound texts are read again. Choosing
 * AVX on a CPU without AVX is turned into SSE.
 */
namespace App.Views
{
    using System.ComponentModel;
    using GarteVio.App_GlobalResources;
    using GarteVio.Data.Tests.CpuBench;
    using GarteVio.Interfaces.Models.Benchmark;
    using GarteVio.Interfaces.Models.Benchmark.Cpu;
    using GarteVio.Interfaces.Models.Tests.CpuLandara;

    /// <summary>
    /// Settings of the CPU benchmark.
    /// </summary>
    public sealed class CpuBenchViewModel : ViewModelBase, IConfigurable, IBenchmarkViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Service to get information of the system.
        /// </summary>
        private readonly ISystemInfo _systemInfo;
        /// <summary>
        /// Its indexer is used as a lookup of display strings by key. Its PropertyChanged event
        /// drives the full refresh.
        /// </summary>
        private readonly IAppSettings _appSettings;
        /// <summary>
        /// Starts as a fresh default config. When it is null, the getters fall back to All,
        /// Multiple and Sse.
        /// </summary>
        private CpuBenchmarkConfig _config;

        public CpuBenchViewModel(ISystemInfo systemInfo, IAppSettings appSettings)
        {
            _systemInfo = systemInfo;
            _appSettings = appSettings;
            _appSettings.PropertyChanged += OnAppSettingsPropertyChanged;
            _config = new CpuBenchmarkConfig();
        }

        /// <summary>
        /// Each key is the name of the matching Strings property, taken with nameof so the key and
        /// the resource name stay in step.
        /// </summary>
        public string BenchToRunTitle => _appSettings[nameof(Strings.BenchToRunTitle)];
        public string BenchToRunAll => _appSettings[nameof(Strings.BenchToRunAll)];
        public string BenchToRunAllToolTip => _appSettings[nameof(Strings.BenchToRunAllToolTip)];
        public string BenchToRunSpecific => _appSettings[nameof(Strings.BenchToRunSpecific)];
        public string BenchToRunSpecificToolTip => _appSettings[nameof(Strings.BenchToRunSpecificToolTip)];
        public string CpuBenchThreadsTitle => _appSettings[nameof(Strings.CpuBenchThreadsTitle)];
        public string CpuBenchThreadsToolTip => _appSettings[nameof(Strings.CpuBenchThreadsToolTip)];
        public string CpuBenchThreadsSingle => _appSettings[nameof(Strings.CpuBenchThreadsSingle)];
        public string CpuBenchThreadsSingleToolTip => _appSettings[nameof(Strings.CpuBenchThreadsSingleToolTip)];
        public string CpuBenchThreadsMultiple => _appSettings[nameof(Strings.CpuBenchThreadsMultiple)];
        public string CpuBenchThreadsMultipleToolTip => _appSettings[nameof(Strings.CpuBenchThreadsMultipleToolTip)];
        public string InstructionSetTitle => _appSettings[nameof(Strings.InstructionSetTitle)];
        public string InstructionSetToolTip => _appSettings[nameof(Strings.InstructionSetToolTip)];
        public string CpuBenchInstructionSetSseTitle => _appSettings[nameof(Strings.CpuBenchInstructionSetSseTitle)];
        public string CpuBenchInstructionSetSseToolTip => _appSettings[nameof(Strings.CpuBenchInstructionSetSseToolTip)];
        public string CpuBenchInstructionSetAvxTitle => _appSettings[nameof(Strings.CpuBenchInstructionSetAvxTitle)];
        public string CpuBenchInstructionSetAvxToolTip => _appSettings[nameof(Strings.CpuBenchInstructionSetAvxToolTip)];

        public CpuBenchmarkConfig Config
        {
            get => _config;
            set
            {
                // Comparison is by reference: assigning the same instance raises nothing, while a
                // different instance with equal values still raises.
                if (ReferenceEquals(_config, value))
                {
                    return;
                }

                _config = value;
                // An empty property name tells bindings that every property changed, so Run,
                // Threads and InstructionSet are read again from the new config.
                NotifyPropertyChanged(string.Empty);
            }
        }

        public BenchmarkToRun Run
        {
            get => _config?.Run ?? BenchmarkToRun.All;
            set
            {
                // Run raises no notification when the value is unchanged, whereas Threads raises
                // one on every set.
                if (_config.Run == value)
                {
                    return;
                }

                _config.Run = value;
                NotifyPropertyChanged(nameof(Run));
            }
        }

        public CpuBenchmarkThreads Threads
        {
            get => _config?.Threads ?? CpuBenchmarkThreads.Multiple;
            set
            {
                _config.Threads = value;
                NotifyPropertyChanged(nameof(Threads));
            }
        }

        public CpuLandaraInstructionSet InstructionSet
        {
            get => _config?.InstructionSet ?? CpuLandaraInstructionSet.Sse;
            set
            {
                // The CPU is queried on every set. An AVX request on a CPU without AVX stores Sse
                // and still notifies, so a bound selector moves back to SSE.
                if (value == CpuLandaraInstructionSet.Avx && !_systemInfo.GetCpuInfo().HasAvx())
                {
                    _config.InstructionSet = CpuLandaraInstructionSet.Sse;
                    NotifyPropertyChanged(nameof(InstructionSet));
                    return;
                }

                _config.InstructionSet = value;
                NotifyPropertyChanged(nameof(InstructionSet));
            }
        }

        /// <summary>
        /// Recomputed on each read from the current CPU information.
        /// </summary>
        public bool IsCpuAvx => _systemInfo.GetCpuInfo().HasAvx();

        private void OnAppSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every settings change, whatever the property, refreshes all bindings.
            NotifyPropertyChanged(string.Empty);
        }
    }
}
