/*
 * Builds one square graph view model for each CPU core usage sensor and exposes them as a
 * collection for the screen. Setting DoUpdate passes the new value on to every child. The grid row
 * count is derived from how many children exist. The screen's Name comes from the shared UI
 * settings, and any change there is raised again as a change to Name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using LANDARA.Models.Settings;

namespace LANDARA.Models.SquareGraphScreenViewModels
{
    public sealed class SquareGraphScreenViewModel : INotifyPropertyChanged, ILandaraGraphScreenViewModel, IUpdatableViewModel
    {
        private readonly SensorSettings _mSettings;
        private readonly SharedUiSettings _mSharedUiSettings;
        private ObservableCollection<SquareGraphUserControlViewModel> _mSquareGraphUserControlViewModels;

        private bool _mDoUpdate = false;

        public SquareGraphScreenViewModel(
            SensorSettings settings,
            ViewModelGeneratorFactory viewModelGeneratorFactory,
            SharedUiSettings sharedUiSettings)
        {
            _mSettings = settings;
            _mSharedUiSettings = sharedUiSettings;
            SquareGraphUserControlViewModels = new ObservableCollection<SquareGraphUserControlViewModel>();
            // The loop index is passed with each sensor, so the i-th child matches the i-th entry
            // in CpuCoreUsageSensors.
            for (var i = 0; i < _mSettings.CpuCoreUsageSensors.Count; i++)
            {
                _mSquareGraphUserControlViewModels.Add(viewModelGeneratorFactory.CreateSquareGraphViewModel(_mSettings.CpuCoreUsageSensors[i], i));
            }

            _mSharedUiSettings.PropertyChanged += SharedUiSettings_PropertyChanged;
        }

        public ObservableCollection<SquareGraphUserControlViewModel> SquareGraphUserControlViewModels
        {
            get => _mSquareGraphUserControlViewModels;
            set
            {
                _mSquareGraphUserControlViewModels = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Computed on each read. For example, 2 graphs give 1 row, 8 or 19 give 2, 20 gives
        /// ceil(2.0) = 2, and 25 gives ceil(2.5) = 3.
        /// </summary>
        public int RowCount
        {
            get
            {
                var squareGraphCount = SquareGraphUserControlViewModels.Count;
                if (squareGraphCount < 3)
                    return 1;
                if (squareGraphCount < 20)
                    return 2;
                return (int) Math.Ceiling(squareGraphCount / 10d);
            }
        }

        public string Name => _mSharedUiSettings[@"""square""<CpuCoreUsage>@"];

        public bool DoUpdate
        {
            get => _mDoUpdate;
            set
            {
                // Skipping an unchanged value avoids rewriting DoUpdate on every child.
                if (_mDoUpdate == value)
                    return;
                _mDoUpdate = value;
                foreach (var squareGraphUserControlViewModel in SquareGraphUserControlViewModels)
                {
                    squareGraphUserControlViewModel.DoUpdate = value;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// This fires for any property name, because Name depends on the settings indexer rather
        /// than on a single named property.
        /// </summary>
        private void SharedUiSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(Name));
        }
    }
}
