/*
 * Exposes a CPU benchmark configuration to bound UI controls through INotifyPropertyChanged. Label
 * and tooltip text is looked up in the translations object, while Run, Threads and InstructionSet
 * read and write the current CpuBenchmarkConfig. Each setter raises PropertyChanged so bindings
 * re-read the value. Replacing Config, or any change in translations, raises it with an empty
 * name, which refreshes every property at once. The constructor starts with a fresh default config
 * and subscribes to translation changes.
 */
using System.ComponentModel;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Benchmark;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

namespace AppUi
{
    public sealed class CpuBenchViewModel : INotifyPropertyChanged, IBenchmarkPage, IRefreshable
    {
        /// <summary>
        /// Queried for CPU capability before Avx is accepted as the instruction set.
        /// </summary>
        private readonly ISystemInfo systemInfo;
        private readonly ITranslations translations;
        private CpuBenchmarkConfig config;

        public CpuBenchViewModel(ISystemInfo systemInfo, ITranslations translations, IViewContext viewContext)
        {
            this.systemInfo = systemInfo;

            this.translations = translations;
            // Any change in translations then refreshes all text properties through
            // Translations_PropertyChanged.
            this.translations.PropertyChanged += Translations_PropertyChanged;

            // A default config exists before any Config assignment, so setters have an object to
            // write to.
            config = new CpuBenchmarkConfig();
        }

        /// <summary>
        /// Each text property looks its key up on every get and caches nothing, so it returns the
        /// text for the current language.
        /// </summary>
        public string BenchToRunTitle
        {
            get { return translations[aa.xo(-1655694205)]; }
        }

        public string BenchToRunAll
        {
            get { return translations[aa.xo(-1655693974)]; }
        }

        public string BenchToRunAllToolTip
        {
            get { return translations[aa.xo(-1655693965)]; }
        }

        public string BenchToRunSpecific
        {
            get { return translations[aa.xo(-1655693996)]; }
        }

        public string BenchToRunSpecificToolTip
        {
            get { return translations[aa.xo(-1655694024)]; }
        }

        public string CpuBenchThreadsTitle
        {
            get { return translations[aa.xo(-1655694060)]; }
        }

        public string CpuBenchThreadsToolTip
        {
            get { return translations[aa.xo(-1655693834)]; }
        }

        public string CpuBenchThreadsSingle
        {
            get { return translations[aa.xo(-1655639235)]; }
        }

        public string CpuBenchThreadsSingleToolTip
        {
            get { return translations[aa.xo(-1655693866)]; }
        }

        public string CpuBenchThreadsMultiple
        {
            get { return translations[aa.xo(-1655639266)]; }
        }

        public string CpuBenchThreadsMultipleToolTip
        {
            get { return translations[aa.xo(-1655693937)]; }
        }

        public string InstructionSetTitle
        {
            get { return translations[aa.xo(-1655696794)]; }
        }

        public string InstructionSetToolTip
        {
            get { return translations[aa.xo(-1655696832)]; }
        }

        public string CpuBenchInstructionSetSseTitle
        {
            get { return translations[aa.xo(-1655666528)]; }
        }

        public string CpuBenchInstructionSetSseToolTip
        {
            get { return translations[aa.xo(-1655696840)]; }
        }

        public string CpuBenchInstructionSetAvxTitle
        {
            get { return translations[aa.xo(-1655666530)]; }
        }

        public string CpuBenchInstructionSetAvxToolTip
        {
            get { return translations[aa.xo(-1655696660)]; }
        }

        public CpuBenchmarkConfig Config
        {
            get
            {
                return config;
            }
            set
            {
                config = value;
                // An empty name marks all properties changed, because Run, Threads and
                // InstructionSet now read from the new object.
                OnPropertyChanged(string.Empty);
            }
        }

        public BenchmarkToRun Run
        {
            // Getters fall back to defaults when config is null; setters write to config directly,
            // so they need a non-null config.
            get { return config?.Run ?? BenchmarkToRun.All; }
            set
            {
                // Assigning the current value returns early and raises no event.
                if (config.Run == value)
                {
                    return;
                }
                config.Run = value;
                OnPropertyChanged(aa.xo(-1655696704));
            }
        }

        public CpuBenchmarkThreads Threads
        {
            get { return config?.Threads ?? CpuBenchmarkThreads.Multiple; }
            set
            {
                // There is no equality check here, so every assignment raises PropertyChanged.
                config.Threads = value;
                OnPropertyChanged(aa.xo(-1655662878));
            }
        }

        public CpuLandaraInstructionSet InstructionSet
        {
            get { return config?.InstructionSet ?? CpuLandaraInstructionSet.Sse; }
            set
            {
                // Avx is accepted only when systemInfo.CpuInfos.del() returns true. Otherwise Sse
                // is stored and the change is still raised, so a control that picked Avx re-reads
                // Sse and shows it.
                if (value == CpuLandaraInstructionSet.Avx && !systemInfo.CpuInfos.del())
                {
                    config.InstructionSet = CpuLandaraInstructionSet.Sse;
                    OnPropertyChanged(aa.xo(-1655663041));
                    return;
                }

                config.InstructionSet = value;
                OnPropertyChanged(aa.xo(-1655663041));
            }
        }

        public bool IsCpuAvx
        {
            // Calls del() on every read rather than storing the result.
            get { return systemInfo.CpuInfos.del(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising the event safe when nothing has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Translations_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards a translations change as an all-properties refresh.
            OnPropertyChanged(string.Empty);
        }
    }
}
