/*
 * Backs a sensor table: it keeps a sorted copy of the sensor items and shows them through a WPF
 * CollectionViewSource view whose filter, grouping and sort follow a SensorFilterSettings object
 * and a sensor-class filter. ApplyTableConfig wires the settings before the list because the
 * Sensors setter, FilterMethod and the grouping code all read MonitoringTableConfig. Settings
 * events, sort columns added by the view and per-item enabled changes lead to
 * FilterOnTableConfigChanges, HandleTableConfigGroupByChanged or a sort refresh. Every localized
 * label is read anew on each get and re-announced whenever the localizer changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using GarteVio.Data.Config;
using GarteVio.Models.SysInfo;

public sealed class SensorMonitorViewModel : NotifyPropertyChangedBase, ISensorTableViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer _translation;

    /// <summary>
    /// A new list built by the Sensors setter, never the list the caller passed in.
    /// </summary>
    private List<ISensorItem> _list;
    /// <summary>
    /// Assigning its Source produces a new View, which is why the Sensors setter reads
    /// sensorsCollectionView again after each assignment.
    /// </summary>
    private readonly CollectionViewSource _source;

    /// <summary>
    /// Filled through AddRefreshHandler and invoked at the end of TableConfigOnResetColumnSorting,
    /// even when there is no view yet.
    /// </summary>
    private EventHandler<EventArgs> _resetColumnSorting;

    private ICollectionView sensorsCollectionView;

    private bool _isDeviceTypeColumnVisible;
    private bool _isSensorClassColumnVisible;
    private bool _isEnabledColumnVisible;
    /// <summary>
    /// The default struct has a null PropertyName, which the code treats as no sort.
    /// </summary>
    private SortDescription _sortDescription;
    private SensorClass _typeFilter;
    private SensorFilterSettings _tableConfig;

    /// <summary>
    /// The reset command captures sensorMonitor in its lambda; the monitor is not stored in a
    /// field. The view read here is replaced once Sensors is assigned.
    /// </summary>
    public SensorMonitorViewModel(ILocalizer translation, ISensorMonitor sensorMonitor)
    {
        this._source = new CollectionViewSource();
        this._translation = translation;
        this._translation.PropertyChanged += this.OnTranslationOnPropertyChanged;
        this._isEnabledColumnVisible = true;
        this.ResetMinMaxCommand = new RelayCommand(o => sensorMonitor.ResetStatistics());
        this.sensorsCollectionView = this._source.View;
    }

    public void AddRefreshHandler(EventHandler<EventArgs> handler)
    {
        this._resetColumnSorting += handler;
    }

    public void RemoveRefreshHandler(EventHandler<EventArgs> handler)
    {
        this._resetColumnSorting -= handler;
    }

    /// <summary>
    /// Each label is looked up in the localizer on every get, so raising PropertyChanged with an
    /// empty name refreshes all of them at once.
    /// </summary>
    public string DeviceLabel => this._translation[StringResolver.ResolveString(-406619537)];

    public string NameLabel => this._translation[StringResolver.ResolveString(-406619259)];

    public string ValueLabel => this._translation[StringResolver.ResolveString(-406619235)];

    public string MinValueLabel => this._translation[StringResolver.ResolveString(-406624362)];

    public string MaxValueLabel => this._translation[StringResolver.ResolveString(-406624335)];

    public string AvgValueLabel => this._translation[StringResolver.ResolveString(-406624302)];

    public string FilterTitle => this._translation[StringResolver.ResolveString(-406620111)];

    public string FilterAllLabel => this._translation[StringResolver.ResolveString(-406620087)];

    public string FilterOnlyEnabledLabel => this._translation[StringResolver.ResolveString(-406620051)];

    public string MonitoringActionsTitle => this._translation[StringResolver.ResolveString(-406625827)];

    public string MonitoringResetMinMaxTitle => this._translation[StringResolver.ResolveString(-406625796)];

    public string MonitoringResetColumnSorting => this._translation[StringResolver.ResolveString(-406620137)];

    public string TemperatureLabel => this._translation[StringResolver.ResolveString(-406626052)];

    public string VoltageLabel => this._translation[StringResolver.ResolveString(-406626294)];

    public string CurrentLabel => this._translation[StringResolver.ResolveString(-406626249)];

    public string PowerLabel => this._translation[StringResolver.ResolveString(-406626280)];

    public string FanLabel => this._translation[StringResolver.ResolveString(-406626236)];

    public string FrequencyLabel => this._translation[StringResolver.ResolveString(-406626224)];

    public string UsageLabel => this._translation[StringResolver.ResolveString(-406626195)];

    public string OtherLabel => this._translation[StringResolver.ResolveString(-406626184)];

    public string CpuLabel => this._translation[StringResolver.ResolveString(-406619653)];

    public string GpuLabel => this._translation[StringResolver.ResolveString(-406619895)];

    public string MemoryLabel => this._translation[StringResolver.ResolveString(-406619865)];

    public string MotherboardLabel => this._translation[StringResolver.ResolveString(-406619856)];

    public string StorageLabel => this._translation[StringResolver.ResolveString(-406619818)];

    public SensorFilterSettings MonitoringTableConfig
    {
        get => this._tableConfig;

        // Moves the three settings subscriptions from the old object to the new one, and only when
        // SetReference reports a change, so assigning the same object again adds no second
        // subscription.
        set
        {
            SensorFilterSettings oldTableConfig = this._tableConfig;

            if (!this.SetReference(ref this._tableConfig, value, null, nameof(this.MonitoringTableConfig)))
            {
                return;
            }

            if (oldTableConfig != null)
            {
                oldTableConfig.PropertyChanged -= this.TableConfigOnPropertyChanged;
                oldTableConfig.RemoveSortReset(new EventHandler<EventArgs>(this.TableConfigOnResetColumnSorting));
                oldTableConfig.RemoveSortChanged(new EventHandler<EventArgs>(this.TableConfigOnSortDescriptionPropertyChanged));
            }

            this._tableConfig.PropertyChanged += this.TableConfigOnPropertyChanged;
            this._tableConfig.AddSortReset(new EventHandler<EventArgs>(this.TableConfigOnResetColumnSorting));
            this._tableConfig.AddSortChanged(new EventHandler<EventArgs>(this.TableConfigOnSortDescriptionPropertyChanged));
        }
    }

    public bool ShowDeviceTypeColumn
    {
        get => this._isDeviceTypeColumnVisible;

        // Each change also announces the Visibility property derived from the same field, so
        // bindings to either property update.
        set
        {
            if (!this.SetStruct(ref this._isDeviceTypeColumnVisible, value, null, nameof(this.ShowDeviceTypeColumn)))
            {
                return;
            }

            this.RaisePropertyChanged2(nameof(this.IsDeviceTypeColumnVisible));
        }
    }

    /// <summary>
    /// Collapsed rather than Hidden, so a hidden column takes no layout space.
    /// </summary>
    public Visibility IsDeviceTypeColumnVisible => this._isDeviceTypeColumnVisible ? Visibility.Visible : Visibility.Collapsed;

    public bool ShowSensorClassColumn
    {
        get => this._isSensorClassColumnVisible;

        set
        {
            if (!this.SetStruct(ref this._isSensorClassColumnVisible, value, null, nameof(this.ShowSensorClassColumn)))
            {
                return;
            }

            this.RaisePropertyChanged2(nameof(this.IsSensorClassColumnVisible));
        }
    }

    public bool ShowEnabledColumn
    {
        get => this._isEnabledColumnVisible;

        set
        {
            if (!this.SetStruct(ref this._isEnabledColumnVisible, value, null, nameof(this.ShowEnabledColumn)))
            {
                return;
            }

            this.RaisePropertyChanged2(nameof(this.IsEnabledColumnVisible));
        }
    }

    public Visibility IsSensorClassColumnVisible => this._isSensorClassColumnVisible ? Visibility.Visible : Visibility.Collapsed;

    public Visibility IsEnabledColumnVisible => this._isEnabledColumnVisible ? Visibility.Visible : Visibility.Collapsed;

    public ICommand ResetMinMaxCommand { get; private set; }

    public List<ISensorItem> Sensors
    {
        get => this._list;

        set
        {
            // Detaches from the old items first, so they stop calling OnSensorEnabledChanged once
            // they leave the table.
            if (this._list != null)
            {
                foreach (ISensorItem item in this._list)
                {
                    item.RemoveValueChangedHandler(new EventHandler<EventArgs>(this.OnSensorEnabledChanged));
                }
            }

            // Null becomes an empty list; anything else is copied and ordered by DeviceType, and
            // because OrderBy is stable, items with equal device types keep their input order.
            this._list = value == null
                ? new List<ISensorItem>()
                : value.OrderBy(a => a.DeviceType).ToList();

            if (this._list != null)
            {
                foreach (ISensorItem item in this._list)
                {
                    item.AddValueChangedHandler(new EventHandler<EventArgs>(this.OnSensorEnabledChanged));
                }
            }

            this._source.Source = this._list;
            this.sensorsCollectionView = this._source.View;

            // Live filtering on IsEnabled makes the view re-check an item when its IsEnabled
            // changes; the explicit cast requires the new view to implement
            // ICollectionViewLiveShaping.
            ICollectionViewLiveShaping liveShaping = (ICollectionViewLiveShaping)this.sensorsCollectionView;
            if (liveShaping.CanChangeLiveFiltering)
            {
                liveShaping.IsLiveFiltering = true;
                liveShaping.LiveFilteringProperties.Add(nameof(ISensorItem.IsEnabled));
            }

            // Copies a stored sort onto the new view; with a null PropertyName the view stays
            // unsorted.
            if (this.SortDescription.PropertyName != null)
            {
                this.sensorsCollectionView.SortDescriptions.Clear();
                this.sensorsCollectionView.SortDescriptions.Add(this.SortDescription);
                this.sensorsCollectionView.Refresh();
            }

            // Subscribes after the stored sort is re-added, so that add is not reported back
            // through OnSortDescriptionsCollectionChanged.
            if (this.sensorsCollectionView != null)
            {
                ((INotifyCollectionChanged)this.sensorsCollectionView.SortDescriptions).CollectionChanged += this.OnSortDescriptionsCollectionChanged;
            }

            // Both calls read MonitoringTableConfig, so the settings must be assigned before
            // Sensors, as ApplyTableConfig does.
            this.FilterOnTableConfigChanges();
            this.HandleTableConfigGroupByChanged();
            this.RaisePropertyChanged2(string.Empty);
        }
    }

    /// <summary>
    /// Refilters only when the settings show only checked sensors, since under any other setting an
    /// item's enabled flag has no effect in FilterMethod.
    /// </summary>
    private void OnSensorEnabledChanged(object sender, EventArgs e)
    {
        if (this.sensorsCollectionView == null || this.MonitoringTableConfig.EnabledSensorFilter != EnabledSensorFilterEnum.OnlyChecked)
        {
            return;
        }

        this.FilterOnTableConfigChanges();
    }

    public SortDescription SortDescription
    {
        get => this._sortDescription;
        set
        {
            // Passes this as the sender to SetSortDescription so that a sort-changed event
            // carrying that sender is skipped by TableConfigOnSortDescriptionPropertyChanged.
            // Adding to the view's SortDescriptions raises an Add that sends the same value back
            // into this setter, where SetStruct sees no change and stops.
            if (!this.SetStruct(ref this._sortDescription, value, null, nameof(this.SortDescription)))
            {
                return;
            }

            this.MonitoringTableConfig.SetSortDescription(this, value);
            this.sensorsCollectionView.SortDescriptions.Clear();
            if (value.PropertyName != null)
            {
                this.sensorsCollectionView.SortDescriptions.Add(value);
            }
        }
    }

    public ICollectionView SensorsCollectionView
    {
        get => this.sensorsCollectionView;
        private set => this.SetReference(ref this.sensorsCollectionView, value, null, nameof(this.SensorsCollectionView));
    }

    /// <summary>
    /// Order matters: the settings first, then the stored sort copied straight into the field,
    /// which bypasses the setter so nothing is written back to the settings, then Sensors, which
    /// applies that sort, the filter and grouping to the new view.
    /// </summary>
    public void ApplyTableConfig(List<ISensorItem> list, SensorFilterSettings tableConfig)
    {
        // The setter attaches the settings handlers.
        this.MonitoringTableConfig = tableConfig;

        this._sortDescription = this.MonitoringTableConfig.SortDescription;

        this.Sensors = list;

        this.HandleTableConfigGroupByChanged();
    }

    /// <summary>
    /// Adopts a sort set on the settings by someone other than this view model.
    /// </summary>
    private void TableConfigOnSortDescriptionPropertyChanged(object sender, EventArgs e)
    {
        if (this == sender)
        {
            return;
        }

        // The field is set before the view's SortDescriptions change, so the Add echo that comes
        // back through OnSortDescriptionsCollectionChanged matches and the setter makes no change.
        this._sortDescription = this.MonitoringTableConfig.SortDescription;

        this.sensorsCollectionView.SortDescriptions.Clear();
        this.sensorsCollectionView.SortDescriptions.Add(this._sortDescription);

        ((IEditableCollectionView)this.sensorsCollectionView).CancelEdit();
        // Refresh is called only after CancelEdit, because a WPF collection view throws if
        // refreshed during a pending edit or add.
        this.sensorsCollectionView.Refresh();

        this.RaisePropertyChanged2(nameof(this.SortDescription));
    }

    /// <summary>
    /// Clears the sort and sets an empty SortDescription through the property setter, which also
    /// stores it in the settings; after that the _resetColumnSorting subscribers are notified.
    /// </summary>
    private void TableConfigOnResetColumnSorting(object sender, EventArgs e)
    {
        if (this.sensorsCollectionView != null)
        {
            this.sensorsCollectionView.SortDescriptions.Clear();

            this.SortDescription = new SortDescription
            {
                Direction = ListSortDirection.Ascending,
                PropertyName = null
            };

            ((IEditableCollectionView)this.sensorsCollectionView).CancelEdit();
            this.sensorsCollectionView.Refresh();
        }

        this._resetColumnSorting?.Invoke(this, new EventArgs());
    }    

    /// <summary>
    /// Rebuilds grouping from nothing: only SensorGroupEnum.DeviceType adds a group description,
    /// and any other value leaves the view ungrouped.
    /// </summary>
    private void HandleTableConfigGroupByChanged()
    {
        if (this.sensorsCollectionView == null)
        {
            return;
        }

        this.sensorsCollectionView.GroupDescriptions.Clear();

        if (this.MonitoringTableConfig.SensorGroup == SensorGroupEnum.DeviceType)
        {
            this.sensorsCollectionView.GroupDescriptions.Add(new PropertyGroupDescription(StringResolver.ResolveString(-406600991)));
        }

        ((IEditableCollectionView)this.sensorsCollectionView).CancelEdit();
        this.sensorsCollectionView.Refresh();
    }

    private void FilterOnTableConfigChanges()
    {
        if (this.sensorsCollectionView == null)
        {
            return;
        }

        ((IEditableCollectionView)this.sensorsCollectionView).CancelEdit();
        // Assigning Filter makes the view run FilterMethod over every item again, so this doubles
        // as a re-filter after any settings change.
        this.sensorsCollectionView.Filter = this.FilterMethod;
    }

    /// <summary>
    /// Routes a settings property change to regrouping, refiltering or a sort refresh; other
    /// property names are ignored.
    /// </summary>
    private void TableConfigOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (this.sensorsCollectionView == null)
        {
            return;
        }

        if (e.PropertyName == nameof(this.MonitoringTableConfig.SensorGroup))
        {
            this.HandleTableConfigGroupByChanged();
            return;
        }

        if ((e.PropertyName == StringResolver.ResolveString(-406591139)) || e.PropertyName == nameof(this.MonitoringTableConfig.EnabledSensorFilter))
        {
            this.FilterOnTableConfigChanges();
            return;
        }

        if (e.PropertyName == nameof(this.MonitoringTableConfig.SortDescription))
        {
            // Only the field is updated; the refresh re-sorts with the descriptions the view
            // already holds.
            this._sortDescription = this.MonitoringTableConfig.SortDescription;

            ((IEditableCollectionView)this.sensorsCollectionView).CancelEdit();
            this.sensorsCollectionView.Refresh();

            this.RaisePropertyChanged2(nameof(this.SortDescription));
            return;
        }
    }

    /// <summary>
    /// Turns a single sort description added to the view into the SortDescription property. Resets,
    /// removals, adds of several items and the property used for grouping are ignored.
    /// </summary>
    private void OnSortDescriptionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.Action != NotifyCollectionChangedAction.Add)
        {
            return;
        }

        if (e.NewItems.Count != 1)
        {
            return;
        }

        object tmp = e.NewItems[0];

        if (!(tmp is SortDescription))
        {
            return;
        }

        SortDescription sortDescription = (SortDescription)tmp;

        if (sortDescription.PropertyName == StringResolver.ResolveString(-406600991))
        {
            return;
        }

        this.SortDescription = sortDescription;
    }

    /// <summary>
    /// An item passes only if it is an ISensorItem, matches the class filter (All passes every
    /// class), is enabled when OnlyChecked is set, and has its DeviceType in DeviceTypeFilters; an
    /// empty DeviceTypeFilters therefore hides every item.
    /// </summary>
    private bool FilterMethod(object o)
    {
        ISensorItem sensor = o as ISensorItem;

        if (sensor == null)
        {
            return false;
        }

        if ((this._typeFilter != SensorClass.All) && (this._typeFilter != sensor.SensorClass))
        {
            return false;
        }

        if ((this.MonitoringTableConfig.EnabledSensorFilter == EnabledSensorFilterEnum.OnlyChecked) &&
            sensor.IsEnabled == false)
        {
            return false;
        }

        if (!this.MonitoringTableConfig.DeviceTypeFilters.Contains(sensor.DeviceType))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// After refiltering, resets min/max on exactly the items whose class-filter visibility
    /// changed. From All to class B, every item not in B is reset. From class A to All, every item
    /// not in A is reset. From A to B, the items of both A and B are reset.
    /// </summary>
    public SensorClass SensorClassFilter
    {
        get => this._typeFilter;
        set
        {
            SensorClass oldValue = this._typeFilter;
            if (!this.SetStruct(ref this._typeFilter, value, null, nameof(this.SensorClassFilter)))
            {
                return;
            }

            this.FilterOnTableConfigChanges();

            if (this._typeFilter == SensorClass.All)
            {
                this._list.FindAll(f => f.SensorClass != oldValue).ForEach(a => a.ResetMinMax());
                return;
            }
            if (oldValue == SensorClass.All)
            {
                this._list.FindAll(f => f.SensorClass != this._typeFilter).ForEach(a => a.ResetMinMax());
                return;
            }
            this._list.FindAll(f => f.SensorClass == oldValue || f.SensorClass == this._typeFilter).ForEach(a => a.ResetMinMax());
        }
    }

    /// <summary>
    /// Re-announces every property so all labels are read again, then ends any pending edit and
    /// refreshes the view.
    /// </summary>
    private void OnTranslationOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        this.RaisePropertyChanged2(string.Empty);

        if (this.sensorsCollectionView != null)
        {
            ((IEditableCollectionView)this.sensorsCollectionView).CancelEdit();
            this.sensorsCollectionView.Refresh();
        }
    }
}
