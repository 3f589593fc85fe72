/*
 * Backs the CPU benchmark settings view with localized label and tooltip strings and with run,
 * thread and instruction set choices, all stored on one CpuBenchmarkConfig object. Each choice
 * property reads and writes that config, falls back to a default when the config is null, and
 * raises a change notification named for itself. Replacing the whole config, or any change
 * reported by the localizer, raises a notification with an empty name. WPF treats an empty name as
 * all properties changed, so every label and choice is read again.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Benchmark;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

// ReSharper disable once CheckNamespace
namespace App.Ui
{
    public sealed class CpuBenchViewModel : NotifyPropertyChangedBase, ICpuBenchmarkViewModel, BenchmarkConfigViewModel, INotifyPropertyChanged
    {
        private readonly IRepositoryFactory _repositoryFactory;
        private readonly ILocalizer _localizer;

        private CpuBenchmarkConfig _config;
        
        public CpuBenchViewModel(IRepositoryFactory repositoryFactory, ILocalizer localizer)
        {
            this._repositoryFactory = repositoryFactory;
            this._localizer = localizer;
            // This subscription is what makes every localized string below refresh after a
            // language switch.
            this._localizer.PropertyChanged += this.OnLanguageServicePropertyChanged;

            // Starts with a fresh config so the setters below have an object to write to before
            // any Config is assigned.
            this._config = new CpuBenchmarkConfig();
        }

        /// <summary>
        /// Each text property looks up its key in the localizer on every read instead of caching
        /// it, so a refresh picks up the current language.
        /// </summary>
        public string BenchToRunTitle => this._localizer[StringResolver.ResolveString(-406623947)];
        public string BenchToRunAll => this._localizer[StringResolver.ResolveString(-406623926)];
        public string BenchToRunAllToolTip => this._localizer[StringResolver.ResolveString(-406623899)];
        public string BenchToRunSpecific => this._localizer[StringResolver.ResolveString(-406623612)];
        public string BenchToRunSpecificToolTip => this._localizer[StringResolver.ResolveString(-406623592)];

        public string CpuBenchThreadsTitle => this._localizer[StringResolver.ResolveString(-406623548)];
        public string CpuBenchThreadsToolTip => this._localizer[StringResolver.ResolveString(-406623514)];

        public string CpuBenchThreadsSingle => this._localizer[StringResolver.ResolveString(-406624167)];
        public string CpuBenchThreadsSingleToolTip =>
            this._localizer[StringResolver.ResolveString(-406623738)];

        public string CpuBenchThreadsMultiple => this._localizer[StringResolver.ResolveString(-406624200)];
        public string CpuBenchThreadsMultipleToolTip =>
            this._localizer[StringResolver.ResolveString(-406623711)];

        public string InstructionSetTitle => this._localizer[StringResolver.ResolveString(-406623658)];
        public string InstructionSetToolTip => this._localizer[StringResolver.ResolveString(-406623632)];

        public string CpuBenchInstructionSetSseTitle => this._localizer[StringResolver.ResolveString(-406585959)];
        public string CpuBenchInstructionSetSseToolTip =>
            this._localizer[StringResolver.ResolveString(-406623336)];

        public string CpuBenchInstructionSetAvxTitle => this._localizer[StringResolver.ResolveString(-406585913)];
        public string CpuBenchInstructionSetAvxToolTip =>
            this._localizer[StringResolver.ResolveString(-406623284)];

        public CpuBenchmarkConfig Config
        {
            get => this._config;
            set
            {
                // Reference comparison: assigning the same instance raises nothing, while any
                // other instance triggers a full refresh.
                if (this._config == value)
                {
                    return;
                }

                this._config = value;
                this.RaisePropertyChanged2(string.Empty);
            }
        }

        public BenchmarkToRun Run
        {
            // With no config the view shows All; the setter skips the notification when the value
            // is unchanged.
            get => this._config?.Run ?? BenchmarkToRun.All;
            set
            {
                if (this._config.Run == value)
                {
                    return;
                }

                this._config.Run = value;
                this.RaisePropertyChanged2(StringResolver.ResolveString(-406623248));
            }
        }

        public CpuBenchmarkThreads Threads
        {
            get => this._config?.Threads ?? CpuBenchmarkThreads.Multiple;
            set
            {
                // Unlike Run, this setter writes and notifies even when the value is the same.
                this._config.Threads = value;
                this.RaisePropertyChanged2(StringResolver.ResolveString(-406592450));
            }
        }

        public CpuLandaraInstructionSet InstructionSet
        {
            get => this._config?.InstructionSet ?? CpuLandaraInstructionSet.Sse;
            set
            {
                // An Avx request is stored as Sse when the system info provider reports
                // IsMemorySupported as false. The notification is still raised, so a bound control
                // snaps back to Sse.
                if (value == CpuLandaraInstructionSet.Avx && !this._repositoryFactory.GetSystemInfoProvider().IsMemorySupported())
                {
                    this._config.InstructionSet = CpuLandaraInstructionSet.Sse;
                }
                else
                {
                    this._config.InstructionSet = value;
                }
                this.RaisePropertyChanged2(StringResolver.ResolveString(-406592259));
            }
        }

        /// <summary>
        /// Queries the provider on each read, using the same check that gates Avx in the
        /// InstructionSet setter.
        /// </summary>
        public bool IsCpuAvx => this._repositoryFactory.GetSystemInfoProvider().IsMemorySupported();
        
        private void OnLanguageServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Update UI.
            this.RaisePropertyChanged2(string.Empty);
        }
    }
}
