/*
 * Dashboard item that builds one square graph view model per CPU core usage sensor, passing each
 * its index, and works out how many rows lay them out. Its DoUpdate flag is pushed to every child,
 * and its Name comes from the localizer and is re-announced whenever the localizer raises any
 * change.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace App.Shell;

public sealed class SquareGraphUserControlLayoutViewModel : DashboardItemBase, IDashboardItem, INotifyPropertyChanged
{
    private readonly MonitoringService _monitoringService;
    private readonly ILocalizer _localizer;
    private ObservableCollection<SquareGraphViewModel> _squareGraphUserControlViewModels;
    private bool _doUpdate;
    public event PropertyChangedEventHandler? PropertyChanged;

    public SquareGraphUserControlLayoutViewModel(MonitoringService monitoringService, ComponentViewModelFactory viewModelFactory, ILocalizer localizer)
    {
        _monitoringService = monitoringService;
        _localizer = localizer;
        // Assigning through the property raises RowCount; the Add calls below on the collection do
        // not.
        SquareGraphUserControlViewModels = new ObservableCollection<SquareGraphViewModel>();
        for (var i = 0; i < _monitoringService.CpuCoreUsageSensors.Count; i++)
        {
            SquareGraphUserControlViewModels.Add(viewModelFactory.Create(_monitoringService.CpuCoreUsageSensors[i], i));
        }

        // Any localizer change, whatever its property name, re-raises Name so bindings re-read the
        // localized text.
        _localizer.PropertyChanged += (_, _) => RaisePropertyChanged(nameof(Name));
    }

    public ObservableCollection<SquareGraphViewModel> SquareGraphUserControlViewModels
    {
        get => _squareGraphUserControlViewModels;
        set
        {
            _squareGraphUserControlViewModels = value;
            RaisePropertyChanged(nameof(RowCount));
        }
    }

    /// <summary>
    /// Worked values: 0 to 2 graphs give 1 row, 3 to 19 give 2, 20 gives 2, 24 gives 3, 32 gives 4.
    /// </summary>
    public int RowCount
    {
        get
        {
            var numberOfCpuUsageSensors = SquareGraphUserControlViewModels.Count;

            if (numberOfCpuUsageSensors < 3)
            {
                return 1;
            }

            if (numberOfCpuUsageSensors < 20)
            {
                return 2;
            }

            // From 20 graphs up each row holds at most ten: 21 gives ceil(2.1) = 3.
            return (int) Math.Ceiling(numberOfCpuUsageSensors / 10d);
        }
    }

    /// <summary>
    /// The localizer is indexed with the literal key Name.
    /// </summary>
    public string Name => _localizer[nameof(Name)];

    public bool DoUpdate
    {
        get => _doUpdate;
        set
        {
            // Equal values return early, so children change only on a real change; no
            // PropertyChanged is raised for DoUpdate.
            if (_doUpdate == value) return;
            _doUpdate = value;
            foreach (var squareGraphUserControlViewModel in SquareGraphUserControlViewModels)
                squareGraphUserControlViewModel.DoUpdate = value;
        }
    }

    private void RaisePropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
