/*
 * Turns a list of per-core sensors into a collection of graph view models, one per sensor, each
 * built by the factory from the sensor and its index. Setting CpuCoreUsageSensors rebuilds and
 * replaces the whole collection, unless SetValue reports no change. DoUpdate is stored here and
 * copied to every graph, both when it changes and when graphs are rebuilt, so new graphs start
 * with the current flag. Any settings property change is relayed as one property-change
 * notification on this view model.
 */
using System;
using System.Collections.Generic;

namespace App.Views {
    public sealed class CpuCoreUsageViewModel : ViewModelBase, ISensorPanel, IUpdatable, System.ComponentModel.INotifyPropertyChanged {
        private readonly IAppSettings settings;
        private readonly IComponentFlagsFactory graphFactory;
        System.Collections.ObjectModel.ObservableCollection<SquareGraphViewModel> squareGraphViewModels;

        /// <summary>
        /// Backing flag; BuildGraphViewModels reads it so that freshly created graphs match the
        /// current state.
        /// </summary>
        bool doUpdate;
        List<CpuCoreSensor> cpuCoreUsageSensors;
        public CpuCoreUsageViewModel(IComponentFlagsFactory graphViewModelFactory, IAppSettings calculationParameter) {
            settings = calculationParameter;
            graphFactory = graphViewModelFactory;
            squareGraphViewModels = new System.Collections.ObjectModel.ObservableCollection<SquareGraphViewModel>();
            // Every settings change, whatever the property, ends up in OnSettingsPropertyChanged.
            settings.PropertyChanged += OnSettingsPropertyChanged;
        }

        public System.Collections.ObjectModel.ObservableCollection<SquareGraphViewModel> SquareGraphUserControlViewModels {
            get {
                return squareGraphViewModels;
            }
            set {
                SetValue(ref squareGraphViewModels, value, null, StringTable.Get(-1077212442));
            }
        }

        /// <summary>
        /// Row count grows with the number of graphs: 0 to 2 graphs give 1 row, 3 to 19 give 2, and
        /// from 20 on it is the count divided by 10, rounded up (20 gives 2, 21 gives 3, 35 gives
        /// 4).
        /// </summary>
        public int RowCount {
            get {
                int graphCount = SquareGraphUserControlViewModels.Count;
                if(graphCount < 3) {
                    return 1;
                }

                if(graphCount < 20) {
                    return 2;
                }

                return (int)Math.Ceiling((double)graphCount / 10);
            }
        }

        public List<CpuCoreSensor> CpuCoreUsageSensors {
            get {
                return cpuCoreUsageSensors;
            }

            set {
                if(!SetValue(ref cpuCoreUsageSensors, value, null, StringTable.Get(-1077212449))) {
                    return;
                }

                // Runs only when SetValue reports a real change, so assigning the same list again
                // keeps the existing graphs.
                BuildGraphViewModels();
            }
        }

        public string Name {
            get {
                return settings[StringTable.Get(-1077212359)];
            }
        }


        /// <summary>
        /// This flag is pushed down when it changes and to each graph when graphs are rebuilt.
        /// </summary>
        public bool DoUpdate {
            get {
                return doUpdate;
            }

            set {
                // When SetValueLazy returns false, nothing is pushed to the graphs.
                if(!SetValueLazy(ref doUpdate, value, null, StringTable.Get(-1077185782))) {
                    return;
                }

                foreach(var item in SquareGraphUserControlViewModels) {
                    item.DoUpdate = value;
                }
            }
        }

        private void BuildGraphViewModels() {
            // Graphs are collected in a new collection and assigned once, so bindings see a single
            // replacement instead of one Add per core. The sensor list must not be null here.
            var toBeView = new System.Collections.ObjectModel.ObservableCollection<SquareGraphViewModel>();
            for(int i = 0; i < cpuCoreUsageSensors.Count; i++) {
                // The loop index is passed with each sensor, so graph i belongs to sensor i.
                var graph = graphFactory.CreateGraphViewModel(cpuCoreUsageSensors[i], i);
                graph.DoUpdate = doUpdate;
                toBeView.Add(graph);
            }
            SquareGraphUserControlViewModels = toBeView;
        }


        private void OnSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            this.OnPropertyChanged(StringTable.Get(-1077165857));
        }
    }
}
