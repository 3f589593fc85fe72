/*
 * Holds the sensor list's filter and sort choices: the grouping, the enabled-sensor mode, a sort
 * description and the set of device types shown. Device-type changes go through
 * SetDeviceTypeFilter, which raises a property-change notification when the list changes. Sort
 * changes raise one of two events. Their handlers are added and removed through compare-and-swap
 * loops that need no lock.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

public sealed class SensorFilterViewModel : ViewModelBase
{
    private GarteVio.Data.Config.SensorGroupEnum sensorGroup;
    private System.ComponentModel.SortDescription sortDescription;
    private GarteVio.Data.Config.EnabledSensorFilterEnum enabledSensorFilter;
    private List<GarteVio.Models.SysInfo.DeviceType> deviceTypeFilters;
    private EventHandler<System.EventArgs> sortReset;
    private EventHandler<System.EventArgs> sortDescriptionChanged;

    public SensorFilterViewModel()
    {
        // All six listed device types start enabled.
        DeviceTypeFilters = new List<GarteVio.Models.SysInfo.DeviceType>()
        {
            GarteVio.Models.SysInfo.DeviceType.Cpu,
            GarteVio.Models.SysInfo.DeviceType.Gpu,
            GarteVio.Models.SysInfo.DeviceType.Motherboard,
            GarteVio.Models.SysInfo.DeviceType.Storage,
            GarteVio.Models.SysInfo.DeviceType.Memory,
            GarteVio.Models.SysInfo.DeviceType.Other
        };
    }

    public GarteVio.Data.Config.SensorGroupEnum SensorGroup
    {
        get => sensorGroup;
        set => this.SetProperty(ref sensorGroup, value, null, ResourceStrings.GetString(1375897559));
    }

    public System.ComponentModel.SortDescription SortDescription
    {
        get => sortDescription;
        private set => this.SetProperty(ref sortDescription, value, null, ResourceStrings.GetString(1375897545));
    }

    public GarteVio.Data.Config.EnabledSensorFilterEnum EnabledSensorFilter
    {
        get => enabledSensorFilter;
        set => this.SetProperty(ref enabledSensorFilter, value, null, ResourceStrings.GetString(1375897599));
    }

    /// <summary>
    /// Replace makes Newtonsoft.Json assign a freshly deserialized list instead of appending saved
    /// entries to the six defaults, which would duplicate them.
    /// </summary>
    [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
    public List<GarteVio.Models.SysInfo.DeviceType> DeviceTypeFilters
    {
        get => deviceTypeFilters;
        set => deviceTypeFilters = value;
    }

    /// <summary>
    /// Writes the field directly, not through the SortDescription setter, so no property-change
    /// notification is raised. Listeners learn of the change only through sortDescriptionChanged,
    /// and only when the value differs.
    /// </summary>
    public void ApplySortDescription(object sender, System.ComponentModel.SortDescription newSortDescription)
    {
        if (sortDescription == newSortDescription)
            return;
        sortDescription = newSortDescription;
        sortDescriptionChanged?.Invoke(sender, System.EventArgs.Empty);
    }

    /// <summary>
    /// Keeps the list free of duplicates and never empties it. Example: with only Gpu left,
    /// SetDeviceTypeFilter(Gpu, false) returns with no change. A notification is raised only when
    /// the list really changed.
    /// </summary>
    public void SetDeviceTypeFilter(GarteVio.Models.SysInfo.DeviceType deviceType, bool enabled)
    {
        if (enabled)
        {
            if (DeviceTypeFilters.Contains(deviceType))
                return;
            DeviceTypeFilters.Add(deviceType);
            OnPropertyChanged(ResourceStrings.GetString(1375896601));
            return;
        }

        if (!DeviceTypeFilters.Contains(deviceType))
            return;
        if (DeviceTypeFilters.Count == 1)
            return;
        DeviceTypeFilters.Remove(deviceType);
        OnPropertyChanged(ResourceStrings.GetString(1375896601));
    }

    public void ResetSort()
    {
        // Unlike ApplySortDescription, this assigns through the private setter, then raises
        // sortReset with this instance as sender.
        SortDescription = new System.ComponentModel.SortDescription { Direction = System.ComponentModel.ListSortDirection.Ascending, PropertyName = null };
        sortReset?.Invoke(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// Combines the handler into a snapshot and swaps it in only if sortReset still equals that
    /// snapshot. Otherwise it retries with the newer value, so concurrent adds are not lost.
    /// </summary>
    public void AddSortResetHandler(EventHandler<System.EventArgs> handler)
    {
        var current = sortReset;
        EventHandler<System.EventArgs> original;
        do
        {
            original = current;
            var combined = (EventHandler<System.EventArgs>)System.Delegate.Combine(original, handler);
            current = System.Threading.Interlocked.CompareExchange(ref sortReset, combined, original);
        } while (current != original);
    }

    /// <summary>
    /// Same retry loop as adding; removing a handler that was never added leaves the delegate
    /// unchanged.
    /// </summary>
    public void RemoveSortResetHandler(EventHandler<System.EventArgs> handler)
    {
        var current = sortReset;
        EventHandler<System.EventArgs> original;
        do
        {
            original = current;
            var remaining = (EventHandler<System.EventArgs>)System.Delegate.Remove(original, handler);
            current = System.Threading.Interlocked.CompareExchange(ref sortReset, remaining, original);
        } while (current != original);
    }

    /// <summary>
    /// Same compare-and-swap scheme as the sortReset accessors, applied to sortDescriptionChanged.
    /// </summary>
    public void AddSortDescriptionChangedHandler(EventHandler<System.EventArgs> handler)
    {
        var current = sortDescriptionChanged;
        EventHandler<System.EventArgs> original;
        do
        {
            original = current;
            var combined = (EventHandler<System.EventArgs>)System.Delegate.Combine(original, handler);
            current = System.Threading.Interlocked.CompareExchange(ref sortDescriptionChanged, combined, original);
        } while (current != original);
    }

    public void RemoveSortDescriptionChangedHandler(EventHandler<System.EventArgs> handler)
    {
        var current = sortDescriptionChanged;
        EventHandler<System.EventArgs> original;
        do
        {
            original = current;
            var remaining = (EventHandler<System.EventArgs>)System.Delegate.Remove(original, handler);
            current = System.Threading.Interlocked.CompareExchange(ref sortDescriptionChanged, remaining, original);
        } while (current != original);
    }
}
