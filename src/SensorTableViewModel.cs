/*
 * Backs a WPF sensor table by wrapping a sensor list in a CollectionViewSource view and driving
 * its filter, sort and grouping from a SensorFilterViewModel. UpdateSensors is the entry point: it
 * attaches the config, copies its sort, then replaces the sensor list, which builds a new view and
 * reapplies sort, filter and grouping. After that, a single sort added directly on the view is
 * stored and handed to the config through ApplySortDescription, and config changes regroup,
 * refilter or resort the view. Localized labels are re-read whenever the localization service
 * raises a property change.
 */
using GarteVio;
using GarteVio.Data.Config;
using GarteVio.Models.SysInfo;
using GarteVio.Models;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

public sealed class SensorTableViewModel : ViewModelBase, ISensorTableViewModel
{
    #region Fields

    private readonly ILocalizationService _language;

    /// <summary>
    /// Kept ordered by device type; each sensor in it carries this table's enabled-changed handler
    /// until the list is replaced.
    /// </summary>
    private List<ISensor> _sensors;

    /// <summary>
    /// One source for the object's lifetime; the Sensors setter re-reads View after changing
    /// Source.
    /// </summary>
    private readonly CollectionViewSource _collectionViewSource;
    /// <summary>
    /// Raised after the config asks to reset the table to its default sort.
    /// </summary>
    private EventHandler<EventArgs>? SensorTableChanged;
    /// <summary>
    /// Null until sensors are supplied, since the source has no Source yet; several methods return
    /// early while it is null.
    /// </summary>
    private ICollectionView _sensorsCollectionView;

    private bool _showDeviceTypeColumn;
    private bool _showSensorClassColumn;
    private bool _showEnabledColumn;
    /// <summary>
    /// The default value has a null PropertyName, which the code treats as no sort.
    /// </summary>
    private SortDescription _sortDescription;

    private SensorClass _sensorClassFilter;
    private SensorFilterViewModel _monitoringTableConfig;

    private ICommand _resetMinMaxCommand;

    #endregion

    #region Constructor

    public SensorTableViewModel(ILocalizationService language, IMonitoringData monitoringData)
    {
        _collectionViewSource = new CollectionViewSource();

        _language = language;
        // A language change re-raises every label through an empty property name and refreshes the
        // view so displayed text is re-evaluated.
        _language.PropertyChanged += (_, _) =>
        {
            OnPropertyChanged(string.Empty);
            if (_sensorsCollectionView is null)
            {
                return;
            }

            ((IEditableCollectionView)_sensorsCollectionView).CancelEdit();
            // A WPF view refuses Refresh while an edit is pending, which is why CancelEdit runs
            // first; the same pairing precedes every Refresh below and discards any unfinished row
            // edit.
            _sensorsCollectionView.Refresh();
        };

        // The enabled column starts visible; the device type and sensor class columns start
        // hidden.
        _showEnabledColumn = true;

        // The command ignores its parameter and calls ResetMonitoring on the injected monitoring
        // data.
        ResetMinMaxCommand = new RelayCommand(_ => monitoringData.ResetMonitoring());

        _sensorsCollectionView = _collectionViewSource.View;
    }

    #endregion

    #region Events

    /// <summary>
    /// Handlers added here run from MonitoringTableConfigOnResetVisualStateToDefaultEvent, after
    /// the sort has been reset.
    /// </summary>
    public void SubscribeSensorsChanged(EventHandler<EventArgs> handler)
    {
        SensorTableChanged += handler;
    }

    public void UnsubscribeSensorsChanged(EventHandler<EventArgs> handler)
    {
        SensorTableChanged -= handler;
    }

    #endregion

    #region Language

    /// <summary>
    /// Each label is looked up on every read, so an empty-name notification after a language change
    /// is enough to update all of them.
    /// </summary>
    public string DeviceLabel => _language[ResourceStrings.GetString(1375868194)];
    public string NameLabel => _language[ResourceStrings.GetString(1375868252)];
    public string ValueLabel => _language[ResourceStrings.GetString(1375868276)];
    public string MinValueLabel => _language[ResourceStrings.GetString(1375865177)];
    public string MaxValueLabel => _language[ResourceStrings.GetString(1375865184)];
    public string AvgValueLabel => _language[ResourceStrings.GetString(1375865245)];

    public string FilterTitle => _language[ResourceStrings.GetString(1375868688)];
    public string FilterAllLabel => _language[ResourceStrings.GetString(1375868680)];
    public string FilterOnlyEnabledLabel => _language[ResourceStrings.GetString(1375868708)];
    public string MonitoringActionsTitle => _language[ResourceStrings.GetString(1375866756)];
    public string MonitoringResetMinMaxTitle => _language[ResourceStrings.GetString(1375866787)];
    public string MonitoringResetColumnSorting => _language[ResourceStrings.GetString(1375868618)];
    
    public string TemperatureLabel => _language[ResourceStrings.GetString(1375866531)];
    public string VoltageLabel => _language[ResourceStrings.GetString(1375866581)];
    public string CurrentLabel => _language[ResourceStrings.GetString(1375866618)];
    public string PowerLabel => _language[ResourceStrings.GetString(1375866567)];
    public string FanLabel => _language[ResourceStrings.GetString(1375866603)];
    public string FrequencyLabel => _language[ResourceStrings.GetString(1375866655)];
    public string UsageLabel => _language[ResourceStrings.GetString(1375866676)];
    public string OtherLabel => _language[ResourceStrings.GetString(1375866663)];
    public string CpuLabel => _language[ResourceStrings.GetString(1375868886)];
    public string GpuLabel => _language[ResourceStrings.GetString(1375868872)];
    public string MemoryLabel => _language[ResourceStrings.GetString(1375868922)];
    public string MotherboardLabel => _language[ResourceStrings.GetString(1375868911)];
    public string StorageLabel => _language[ResourceStrings.GetString(1375867913)];
    #endregion

    #region Public

    public SensorFilterViewModel MonitoringTableConfig
    {
        get => _monitoringTableConfig;
        set
        {
            var previousValue = _monitoringTableConfig;
            // When the setter reports no change, nothing is rewired, so reassigning the same
            // config doesn't attach its handlers twice.
            if (!this.RaiseAndSetIfChanged(ref _monitoringTableConfig, value))
            {
                return;
            }

            // Handlers come off the previous config first, so it no longer drives this table.
            if (previousValue is not null)
            {
                previousValue.PropertyChanged -= MonitoringTableConfigOnPropertyChanged;
                previousValue.RemoveSortResetHandler(MonitoringTableConfigOnResetVisualStateToDefaultEvent);
                previousValue.RemoveSortDescriptionChangedHandler(MonitoringTableConfigOnSchedulePropertyChanged);
            }

            // The new value must not be null, since its members are called unconditionally.
            _monitoringTableConfig.PropertyChanged += MonitoringTableConfigOnPropertyChanged;
            _monitoringTableConfig.AddSortResetHandler(MonitoringTableConfigOnResetVisualStateToDefaultEvent);
            _monitoringTableConfig.AddSortDescriptionChangedHandler(MonitoringTableConfigOnSchedulePropertyChanged);
        }
    }

    public bool ShowDeviceTypeColumn
    {
        get => _showDeviceTypeColumn;
        set
        {
            if (!this.RaiseAndSetIfChanged(ref _showDeviceTypeColumn, value))
            {
                return;
            }

            // Raises the dependent Visibility property so the bound column shows or hides.
            OnPropertyChanged(nameof(IsDeviceTypeColumnVisible));
        }
    }

    public Visibility IsDeviceTypeColumnVisible => !_showDeviceTypeColumn ? Visibility.Collapsed : Visibility.Visible;

    public bool ShowSensorClassColumn
    {
        get => _showSensorClassColumn;
        set
        {
            if (!this.RaiseAndSetIfChanged(ref _showSensorClassColumn, value))
            {
                return;
            }

            // Also raises a second notification whose property name comes from a resource string.
            OnPropertyChanged(ResourceStrings.GetString(1375868324));
        }
    }

    public bool ShowEnabledColumn
    {
        get => _showEnabledColumn;
        set
        {
            if (!this.RaiseAndSetIfChanged(ref _showEnabledColumn, value))
            {
                return;
            }

            // Also raises a second notification whose property name comes from a resource string.
            OnPropertyChanged(ResourceStrings.GetString(1375868412));
        }
    }
    /// <summary>
    /// Collapsed rather than Hidden, so a hidden column takes no layout space.
    /// </summary>
    public Visibility IsSensorClassColumnVisible => !_showSensorClassColumn ? Visibility.Collapsed : Visibility.Visible;
    public Visibility IsEnabledColumnVisible => !_showEnabledColumn ? Visibility.Collapsed : Visibility.Visible;

    public ICommand ResetMinMaxCommand
    {
        get => _resetMinMaxCommand;
        private set => _resetMinMaxCommand = value;
    }

    public List<ISensor> Sensors
    {
        get => _sensors;
        set
        {
            // Removing the handler from the outgoing sensors keeps them from refiltering this
            // table after they are replaced.
            if (_sensors is not null)
            {
                foreach (var monitoringSensor in _sensors)
                {
                    monitoringSensor.UnsubscribeEnabledChanged(SensorBaseVmEnabledChanged);
                }
            }

            // Null becomes an empty list; otherwise a new list is built, so the caller's list is
            // neither reordered nor held. LINQ orderby is stable, so sensors with equal device
            // types keep their incoming order.
            _sensors = value == null
                ? new List<ISensor>()
                : (from sensor in value
                   orderby sensor.DeviceType
                   select sensor).ToList();

            if (_sensors is not null)
            {
                foreach (var monitoringSensor in _sensors)
                {
                    monitoringSensor.SubscribeEnabledChanged(SensorBaseVmEnabledChanged);
                }
            }

            // A new source gives a new view, which is why the view field is read again next.
            _collectionViewSource.Source = _sensors;
            _sensorsCollectionView = _collectionViewSource.View;
            // Live filtering lets the view re-test an item when the listed property changes,
            // without a full refresh.
            var liveView = _sensorsCollectionView as ICollectionViewLiveShaping;
            if (liveView.CanChangeLiveFiltering)
            {
                liveView.IsLiveFiltering = true;
                liveView.LiveFilteringProperties.Add(ResourceStrings.GetString(1375908692));
            }

            // A sort stored before the list arrived, for example by UpdateSensors, is applied to
            // the new view; a null PropertyName means no sort.
            if (SortDescription.PropertyName is not null)
            {
                _sensorsCollectionView.SortDescriptions.Clear();
                _sensorsCollectionView.SortDescriptions.Add(SortDescription);
                _sensorsCollectionView.Refresh();
            }

            // Watching the new view's sort descriptions lets a sort added directly on the view
            // flow back into SortDescription.
            if (_sensorsCollectionView is not null)
            {
                ((INotifyCollectionChanged)_sensorsCollectionView.SortDescriptions).CollectionChanged += SortDescriptionsOnCollectionChanged;
            }

            // Settings made directly on the previous view don't carry over, so filter and grouping
            // are applied again.
            SetFilter();
            AddGroupDescriptionsBasedOnCommon();

            // An empty property name tells bindings that every property may have changed, which is
            // how SensorsCollectionView picks up the new view.
            OnPropertyChanged(string.Empty);
        }
    }

    /// <summary>
    /// Refiltering matters only when just checked sensors are shown; in any other mode a sensor's
    /// enabled state doesn't affect visibility.
    /// </summary>
    private void SensorBaseVmEnabledChanged(object? sender, EventArgs e)
    {
        if (_sensorsCollectionView is null || MonitoringTableConfig.EnabledSensorFilter != EnabledSensorFilterEnum.OnlyChecked)
        {
            return;
        }

        SetFilter();
    }

    public SortDescription SortDescription
    {
        get => _sortDescription;
        set
        {
            if (!this.RaiseAndSetIfChanged(ref _sortDescription, value))
            {
                return;
            }

            // The config receives this table as sender, and
            // MonitoringTableConfigOnSchedulePropertyChanged skips events with that sender instead
            // of reapplying the sort.
            MonitoringTableConfig.ApplySortDescription(this, value);

            // Adding the sort below re-enters this setter through
            // SortDescriptionsOnCollectionChanged with the same value, which the change check
            // turns back at once.
            _sensorsCollectionView.SortDescriptions.Clear();
            // A null PropertyName, as set by the reset handler, leaves the view unsorted.
            if (value.PropertyName is not null)
            {
                _sensorsCollectionView.SortDescriptions.Add(value);
            }
        }
    }

    public ICollectionView SensorsCollectionView
    {
        get => _sensorsCollectionView;
        private set => this.RaiseAndSetIfChanged(ref _sensorsCollectionView, value);
    }

    public SensorClass SensorClassFilter
    {
        get => _sensorClassFilter;
        set
        {
            var previousFilter = _sensorClassFilter;
            if (!this.RaiseAndSetIfChanged(ref _sensorClassFilter, value))
            {
                return;
            }

            // Switching to All reveals sensors outside the previous class, so only they are
            // notified; from class X to All, every sensor not in X is notified.
            if (_sensorClassFilter == SensorClass.All)
            {
                foreach (var tmp in _sensors.FindAll(item => !(item.SensorClass == previousFilter)))
                {
                    tmp.NotifyDisplayChanged();
                }

                return;
            }

            // Going from All to one class hides everything outside that class, so only those
            // sensors are notified.
            if (previousFilter == SensorClass.All)
            {
                foreach (var tmp in _sensors.FindAll(item => !(item.SensorClass == _sensorClassFilter)))
                {
                    tmp.NotifyDisplayChanged();
                }

                return;
            }

            // Between two specific classes, only sensors in either class change visibility.
            foreach (var tmp in _sensors.FindAll(item => item.SensorClass == previousFilter || item.SensorClass == _sensorClassFilter))
            {
                tmp.NotifyDisplayChanged();
            }
        }
    }

    /// <summary>
    /// Only a single-item Add is copied into SortDescription; clears, resets and multi-item adds
    /// are ignored.
    /// </summary>
    private void SortDescriptionsOnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.Action != NotifyCollectionChangedAction.Add)
        {
            return;
        }

        if (e.NewItems!.Count != 1)
        {
            return;
        }

        var sortDescription = e.NewItems[0];
        if (sortDescription is SortDescription column)
        {
            // Sorts on the property named by this resource string, the same name used for grouping
            // in AddGroupDescriptionsBasedOnCommon, are not copied back.
            if (column.PropertyName != ResourceStrings.GetString(1375906992))
            {
                SortDescription = column;
            }
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Order matters: the config must be set before Sensors, because the Sensors setter reads the
    /// sort and calls SetFilter and the grouping code, which use MonitoringTableConfig.
    /// </summary>
    public void UpdateSensors(List<ISensor> sensorVms, SensorFilterViewModel monitoringTableConfig)
    {
        MonitoringTableConfig = monitoringTableConfig;
        // Written to the field, not the setter, so nothing is sent back to the config or applied
        // to a view that is about to be replaced.
        _sortDescription = MonitoringTableConfig.SortDescription;
        Sensors = sensorVms;
        AddGroupDescriptionsBasedOnCommon();
    }

    /// <summary>
    /// Handles sort changes announced by the config; events sent with this table as sender are
    /// skipped because the SortDescription setter has already updated the view.
    /// </summary>
    private void MonitoringTableConfigOnSchedulePropertyChanged(object? sender, EventArgs e)
    {
        if (ReferenceEquals(this, sender))
        {
            return;
        }


        _sortDescription = MonitoringTableConfig.SortDescription;
        _sensorsCollectionView.SortDescriptions.Clear();
        _sensorsCollectionView.SortDescriptions.Add(_sortDescription);
        ((IEditableCollectionView)_sensorsCollectionView).CancelEdit();
        _sensorsCollectionView.Refresh();

        OnPropertyChanged(ResourceStrings.GetString(1375897545));
    }

    private void MonitoringTableConfigOnResetVisualStateToDefaultEvent(object? sender, EventArgs e)
    {
        if (_sensorsCollectionView is not null)
        {
            _sensorsCollectionView.SortDescriptions.Clear();

            // With the view's sorts already cleared, a sort with a null PropertyName keeps it
            // unsorted; if the stored sort differs, the setter also hands this cleared sort to the
            // config.
            SortDescription = new SortDescription { Direction = ListSortDirection.Ascending, PropertyName = null };

            ((IEditableCollectionView)_sensorsCollectionView).CancelEdit();
            _sensorsCollectionView.Refresh();
        }

        // Subscribers are notified even when no view exists yet.
        SensorTableChanged?.Invoke(this, new EventArgs());
    }
    #endregion

    #region Private methods

    private void AddGroupDescriptionsBasedOnCommon()
    {
        if (_sensorsCollectionView is null)
        {
            return;
        }
        // Cleared first so repeated calls don't stack group descriptions.
        _sensorsCollectionView.GroupDescriptions.Clear();

        // Grouping is added only when the config groups by device type; any other choice leaves
        // the table ungrouped.
        if (MonitoringTableConfig.SensorGroup == SensorGroup.DeviceType)
        {
            _sensorsCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(ResourceStrings.GetString(1375906992)));
        }

        ((IEditableCollectionView)_sensorsCollectionView).CancelEdit();
        _sensorsCollectionView.Refresh();
    }

    private void SetFilter()
    {
        if (_sensorsCollectionView is null)
        {
            return;
        }

        ((IEditableCollectionView)_sensorsCollectionView).CancelEdit();

        // Assigning Filter makes the view re-test every item, and a WPF view rejects this during a
        // pending edit, hence the CancelEdit just before.
        _sensorsCollectionView.Filter = FilterByDeviceType;
    }

    private void MonitoringTableConfigOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (_sensorsCollectionView is null)
        {
            return;
        }
        // One property name regroups, two others refilter, and a fourth re-reads the sort; any
        // other change is ignored.
        if (e.PropertyName == ResourceStrings.GetString(1375897559))
        {
            AddGroupDescriptionsBasedOnCommon();
            return;
        }

        if (e.PropertyName == ResourceStrings.GetString(1375896601) || e.PropertyName == ResourceStrings.GetString(1375897599))
        {
            SetFilter();
            return;
        }

        if (e.PropertyName == ResourceStrings.GetString(1375897545))
        {
            // The sort is copied into the field, bypassing the setter, so nothing is sent back to
            // the config; the view is then refreshed and bindings notified.
            _sortDescription = MonitoringTableConfig.SortDescription;

            ((IEditableCollectionView)_sensorsCollectionView).CancelEdit();
            _sensorsCollectionView.Refresh();

            OnPropertyChanged(ResourceStrings.GetString(1375897545));
            return;
        }
    }

    /// <summary>
    /// A sensor is shown only if it passes three checks in turn: its class matches the class filter
    /// or that filter is All, it is enabled when only checked sensors are shown, and its device
    /// type is in the config's DeviceTypeFilters. Non-sensor items are hidden, and an empty
    /// DeviceTypeFilters hides every sensor. Example: with All, OnlyChecked mode and a disabled
    /// sensor, the second check hides it.
    /// </summary>
    private bool FilterByDeviceType(object obj)
    {
        if (obj is not ISensor monitoringTableItem)
        {
            return false;
        }

        if (_sensorClassFilter != SensorClass.All && _sensorClassFilter != monitoringTableItem.SensorClass)
        {
            // Hide
            return false;
        }

        if (MonitoringTableConfig.EnabledSensorFilter == EnabledSensorFilterEnum.OnlyChecked && !monitoringTableItem.IsEnabled)
        {
            // Hide
            return false;
        }

        if (!MonitoringTableConfig.DeviceTypeFilters.Contains(monitoringTableItem.DeviceType))
        {
            // Is excluded
            return false;
        }

        // Show
        return true;
    }

    #endregion
}
