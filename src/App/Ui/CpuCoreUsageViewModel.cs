using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace App.Ui
{
    /// <summary>
    /// CPU core usage view model.
    /// </summary>
    public sealed class CpuCoreUsageViewModel : NotifyPropertyChangedBase, ICpuCoreUsageViewModel, IUpdatableItem, INotifyPropertyChanged
    {
        /// <summary>
        /// The localizer.
        /// </summary>
        private readonly ILocalizer _localizer;

        /// <summary>
        /// The view model factory.
        /// </summary>
        private readonly IViewModelFactory _viewModelFactory;

        /// <summary>
        /// The square graph user control view models
        /// </summary>
        private ObservableCollection<ISensorViewModel> _squareGraphUserControlViewModels;

        /// <summary>
        /// Whether the view models are updated.
        /// </summary>
        private bool _doUpdate;

        /// <summary>
        /// Available sensors.
        /// </summary>
        private List<ISensorItem> _cpuCoreUsageSensors;

        /// <summary>
        /// Initializes a new instance of the <see cref="CpuCoreUsageViewModel"/> class.
        /// </summary>
        /// <param name="viewModelFactory">The view model factory.</param>
        /// <param name="localizer">The localizer.</param>
        public CpuCoreUsageViewModel(IViewModelFactory viewModelFactory, ILocalizer localizer)
        {
            _localizer = localizer;
            _viewModelFactory = viewModelFactory;
            _squareGraphUserControlViewModels = new ObservableCollection<ISensorViewModel>();
            // Any localizer property change re-raises a property change on this view model.
            _localizer.PropertyChanged += LocalizerOnPropertyChanged;
        }

        /// <summary>
        /// Gets or sets the square graph user control view models.
        /// </summary>
        /// <value>The square graph user control view models.</value>
        public ObservableCollection<ISensorViewModel> SquareGraphUserControlViewModels
        {
            get { return _squareGraphUserControlViewModels; }
            set { SetReference(ref _squareGraphUserControlViewModels, value); }
        }

        /// <summary>
        /// Gets the row count.
        /// </summary>
        /// <value>The row count.</value>
        public int RowCount
        {
            get
            {
                // Worked examples: 2 cores give 1 row, 12 cores give 2 rows, and 24 cores give
                // Ceiling(2.4) = 3 rows.
                var count = SquareGraphUserControlViewModels.Count;

                if (count < 3)
                {
                    return 1;
                }

                if (count < 20)
                {
                    return 2;
                }

                // From 20 graphs upward, each row holds at most 10 graphs.
                return (int)Math.Ceiling(count / 10d);
            }
        }

        /// <summary>
        /// Gets or sets the CPU core usage sensors available.
        /// </summary>
        /// <value>The CPU core usage sensors.</value>
        public List<ISensorItem> CpuCoreUsageSensors
        {
            get { return _cpuCoreUsageSensors; }
            set
            {
                // Assigning the same list instance is a no-op, so adding to the existing list in
                // place does not rebuild the graphs. A new list must be assigned.
                if (!SetReference(ref _cpuCoreUsageSensors, value))
                {
                    return;
                }

                SetSquareGraphUserControlViewModels();
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name => _localizer["UI_CpuCoreUsage"];

        /// <summary>
        /// Gets or sets a value indicating whether [do update].
        /// </summary>
        /// <value><c>true</c> if [do update]; otherwise, <c>false</c>.</value>
        public bool DoUpdate
        {
            get { return _doUpdate; }
            set
            {
                // Setting the same value again does not re-push it to the graph view models.
                if (!SetStruct(ref _doUpdate, value))
                {
                    return;
                }

                foreach (var squareGraphUserControlViewModel in SquareGraphUserControlViewModels)
                {
                    squareGraphUserControlViewModel.DoUpdate = value;
                }
            }
        }

        /// <summary>
        /// Sets the square graph user control view models.
        /// </summary>
        private void SetSquareGraphUserControlViewModels()
        {
            var items = new ObservableCollection<ISensorViewModel>();

            // CpuCoreUsageSensors must not be null here. An empty list yields an empty collection.
            for (var i = 0; i < CpuCoreUsageSensors.Count; i++)
            {
                // The index is passed alongside the sensor, so list order decides each graph's
                // position value.
                var viewModel = _viewModelFactory.CreateSquareGraphViewModel(CpuCoreUsageSensors[i], i);
                viewModel.DoUpdate = DoUpdate;
                items.Add(viewModel);
            }

            // The whole collection is replaced rather than cleared and refilled, giving a single
            // property change for the new set.
            SquareGraphUserControlViewModels = items;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the localizer.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="object" /> instance containing the event data.
        /// </param>
        /// <param name="propertyChangedEventArgs">
        /// The <see cref="PropertyChangedEventArgs" /> instance containing the event data.
        /// </param>
        private void LocalizerOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Raised on any localizer property change, whichever property actually changed.
            RaisePropertyChanged2(nameof(Name));
        }
    }
}
