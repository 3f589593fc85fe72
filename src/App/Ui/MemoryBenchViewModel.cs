/*
 * View model for memory benchmark settings. It exposes localized labels and tooltips read from the
 * injected localizer, plus two choices stored in a MemoryBenchmarkConfig: which benchmarks to run
 * and which memory access type. The constructor subscribes to the localizer and starts with a
 * default config. Run and BenchmarkType read and write through the current config and notify one
 * name each. Replacing Config or any localizer change notifies for all properties, so every label
 * and choice is read again.
 */
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Interfaces.Models.Benchmark;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace App.Ui {
    /// <summary>
    /// Implementation of <see cref="IMemoryBenchViewModel"/>
    /// </summary>
    public sealed class MemoryBenchViewModel : NotifyPropertyChangedBase, IMemoryBenchViewModel, BenchmarkConfigViewModel, INotifyPropertyChanged {
        private readonly ILocalizer localizer;

        /// <summary>
        /// Backing store shared by Run and BenchmarkType; the Config setter can make it null.
        /// </summary>
        private MemoryBenchmarkConfig config;

        public MemoryBenchViewModel(ILocalizer localizer) {
            this.localizer = localizer;
            // Subscribing here lets a change in the localizer refresh every label property through
            // OnLocalizerPropertyChanged.
            this.localizer.PropertyChanged += this.OnLocalizerPropertyChanged;
            this.config = new MemoryBenchmarkConfig();
        }

        /// <summary>
        /// Each label is looked up again on every read, so it follows the localizer's current state
        /// without caching.
        /// </summary>
        public string BenchToRunTitle => this.localizer[StringResolver.ResolveString(-406623947)];

        public string BenchToRunAll => this.localizer[StringResolver.ResolveString(-406623926)];

        public string BenchToRunAllToolTip => this.localizer[StringResolver.ResolveString(-406623899)];

        public string BenchToRunSpecific => this.localizer[StringResolver.ResolveString(-406623612)];

        public string BenchToRunSpecificToolTip => this.localizer[StringResolver.ResolveString(-406623592)];

        public string MemoryBenchTypeTitle => this.localizer[StringResolver.ResolveString(-406623475)];

        public string MemoryBenchTypeToolTip => this.localizer[StringResolver.ResolveString(-406623441)];

        public string MemoryBenchTypeRead => this.localizer[StringResolver.ResolveString(-406591095)];

        public string MemoryBenchTypeReadToolTip => this.localizer[StringResolver.ResolveString(-406623409)];

        public string MemoryBenchTypeWrite => this.localizer[StringResolver.ResolveString(-406591062)];

        public string MemoryBenchTypeWriteToolTip => this.localizer[StringResolver.ResolveString(-406623384)];

        public string MemoryBenchTypeCombined => this.localizer[StringResolver.ResolveString(-406591028)];

        public string MemoryBenchTypeCombinedToolTip => this.localizer[StringResolver.ResolveString(-406625134)];

        public BenchmarkToRun Run {
            // The getter falls back to All when Config was set to null; the setter then creates a
            // default config to hold the value.
            get => this.config?.Run ?? BenchmarkToRun.All;
            set {
                // Recreates a default config if Config was set to null, so the assignment below
                // cannot fail.
                this.config ??= new MemoryBenchmarkConfig();
                this.config.Run = value;
                // Raises a change for one resolved property name only.
                this.RaisePropertyChanged2(StringResolver.ResolveString(-406623248));
            }
        }

        public MemoryBenchmarkType BenchmarkType {
            // The getter falls back to Read when Config was set to null; the setter then creates a
            // default config to hold the value.
            get => this.config?.BenchmarkType ?? MemoryBenchmarkType.Read;
            set {
                // Same null recovery as in Run before the chosen type is stored.
                this.config ??= new MemoryBenchmarkConfig();
                this.config.BenchmarkType = value;
                this.RaisePropertyChanged2(StringResolver.ResolveString(-406625093));
            }
        }

        /// <summary>
        /// Swapping the whole config changes both Run and BenchmarkType at once, hence the
        /// notification for every property.
        /// </summary>
        public MemoryBenchmarkConfig Config {
            get => this.config;
            set {
                this.config = value;
                this.RaisePropertyChanged2(String.Empty);
            }
        }

        /// <summary>
        /// Every localizer change is forwarded as a change to all properties, whatever its name,
        /// because every label depends on the localizer.
        /// </summary>
        private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e) {
            this.RaisePropertyChanged2(String.Empty);
        }
    }
}
