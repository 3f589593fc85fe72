/*
 * Backs the memory benchmark options screen with localized labels and tooltips and with the chosen
 * run scope and benchmark type. Label properties read the localization service on every get, and
 * any change the service reports makes all bindings refresh. Run and BenchmarkType read from and
 * write into the current MemoryBenchmarkConfig, while Config lets the whole config be swapped at
 * once.
 */
namespace SelneVel.Views {
    using LANDARA.Shared.Properties;
    using GarteVio.Data.Benchmark;
    using GarteVio.Data.Tests.MemoryBench;
    using GarteVio.Interfaces.Models.Benchmark;
    using System.ComponentModel;

    public sealed class MemoryBenchmarkViewModel : ViewModelBase, IMemoryBenchmarkViewModel, IBenchToRunViewModel, INotifyPropertyChanged {
        /// <summary>
        /// Indexed by the nameof of a Resources member, so the lookup keys follow those member
        /// names.
        /// </summary>
        private readonly ILocalizationService _dataModel;
        private MemoryBenchmarkConfig _config;

        public MemoryBenchmarkViewModel(ILocalizationService dataModel) {
            this._dataModel = dataModel;
            this._dataModel.PropertyChanged += this._dataModel_PropertyChanged;
            this._config = new MemoryBenchmarkConfig();
        }

        public string BenchToRunTitle => this._dataModel[nameof(Resources.BenchmarkToRun)];
        public string BenchToRunAll => this._dataModel[nameof(Resources.AllTitle)];
        public string BenchToRunAllToolTip => this._dataModel[nameof(Resources.AllToolTip)];
        public string BenchToRunSpecific => this._dataModel[nameof(Resources.SelectedTitle)];
        public string BenchToRunSpecificToolTip => this._dataModel[nameof(Resources.SelectedToolTip)];
        public string MemoryBenchTypeTitle => this._dataModel[nameof(Resources.MemType)];
        public string MemoryBenchTypeToolTip => this._dataModel[nameof(Resources.MemTypeToolTip)];
        public string MemoryBenchTypeRead => this._dataModel[nameof(Resources.MemReadBandwidth)];
        public string MemoryBenchTypeReadToolTip => this._dataModel[nameof(Resources.MemReadBandwidthToolTip)];
        public string MemoryBenchTypeWrite => this._dataModel[nameof(Resources.MemWriteBandwidth)];
        public string MemoryBenchTypeWriteToolTip => this._dataModel[nameof(Resources.MemWriteBandwidthToolTip)];
        public string MemoryBenchTypeCombined => this._dataModel[nameof(Resources.MemCombined)];
        public string MemoryBenchTypeCombinedToolTip => this._dataModel[nameof(Resources.MemCombinedToolTip)];

        public BenchmarkToRun Run {
            // If Config was set to null, the getter falls back to All, and the setter creates a
            // fresh config before storing the value.
            get => this._config?.Run ?? BenchmarkToRun.All;
            set {
                this._config ??= new MemoryBenchmarkConfig();
                this._config.Run = value;
                this.Raise(nameof(this.Run));
            }
        }

        public MemoryBenchmark.MemoryBenchmarkType BenchmarkType {
            // Same null handling as Run, with Read as the fallback type.
            get => this._config?.BenchmarkType ?? MemoryBenchmark.MemoryBenchmarkType.Read;
            set {
                this._config ??= new MemoryBenchmarkConfig();
                this._config.BenchmarkType = value;
                this.Raise(nameof(this.BenchmarkType));
            }
        }

        public MemoryBenchmarkConfig Config {
            get => this._config;
            set {
                this._config = value;
                // An empty property name tells WPF that every property changed, so Run and
                // BenchmarkType re-read the new config.
                this.Raise(string.Empty);
            }
        }

        /// <summary>
        /// Any localization change refreshes every label, because each one is looked up again on
        /// get.
        /// </summary>
        private void _dataModel_PropertyChanged(object sender, PropertyChangedEventArgs e) => this.Raise(string.Empty);
    }
}
