using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Data.Config;
using GarteVio.Models.SysInfo;
using Newtonsoft.Json;

/// <summary>
/// A class that houses filters for the hardware monitoring tab.
/// </summary>
public sealed class SensorFilterSettings : NotifyPropertyChangedBase
{
    private SensorGroupEnum sensorGroup;
    private SortDescription sortDescription;
    private EnabledSensorFilterEnum enabledSensorFilter;
    private List<DeviceType> deviceTypeFilters;
    private EventHandler<EventArgs> sortReset;
    private EventHandler<EventArgs> sortChanged;

    /// <summary>
    /// Creates a new instance of the <see cref="SensorFilterSettings"/> class.
    /// </summary>
    public SensorFilterSettings()
    {
        // All device types start enabled so that no sensor is hidden by default.
        this.DeviceTypeFilters = new List<DeviceType>
                                     {
                                         DeviceType.Cpu, DeviceType.Gpu, DeviceType.Motherboard, DeviceType.Storage,
                                         DeviceType.Memory, DeviceType.Other
                                     };
    }

    /// <summary>
    /// Gets or sets the group of sensors that will be displayed in the view.
    /// </summary>
    public SensorGroupEnum SensorGroup
    {
        get => this.sensorGroup;
        set => this.SetStruct(ref this.sensorGroup, value, null, StringResolver.ResolveString(-406591201));
    }

    /// <summary>
    /// Gets or sets the sort description for the hardware monitoring table.
    /// </summary>
    public SortDescription SortDescription
    {
        get => this.sortDescription;
        private set => this.SetStruct(ref this.sortDescription, value, null, StringResolver.ResolveString(-406591187));
    }

    /// <summary>
    /// Gets or sets the type of sensors being displayed in the hardware monitor visual elements.
    /// </summary>
    public EnabledSensorFilterEnum EnabledSensorFilter
    {
        get => this.enabledSensorFilter;
        set => this.SetStruct(ref this.enabledSensorFilter, value, null, StringResolver.ResolveString(-406591161));
    }

    /// <summary>
    /// Gets or sets a list containing the device type filters for the hardware monitoring tab.
    /// </summary>
    [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
    public List<DeviceType> DeviceTypeFilters
    {
        get => this.deviceTypeFilters;
        // Plain setter with no change notification. The JSON attribute replaces the default list
        // on load instead of appending to it, so saved filters do not pile onto the defaults.
        set => this.deviceTypeFilters = value;
    }

    /// <summary>
    /// Updates the sort description on this object and invokes the sort changed event.
    /// </summary>
    /// <param name="sender">The caller of this method.</param>
    /// <param name="description">The new sort description.</param>
    public void SetSortDescription(object sender, SortDescription description)
    {
        // Writes the field directly, so no PropertyChanged is raised; only sortChanged listeners
        // hear about the new sort.
        if (this.sortDescription == description)
        {
            return;
        }

        this.sortDescription = description;
        // The caller's sender is passed on so listeners can tell who changed the sort.
        this.sortChanged?.Invoke(sender, EventArgs.Empty);
    }

    /// <summary>
    /// Updates the latest device type filters to display and raises the property change
    /// when the filters have been changed.
    /// </summary>
    /// <param name="type">The type of filter to toggle.</param>
    /// <param name="enabled">The value indicating if the filter should be enabled or disabled.</param>
    public void SetDeviceTypeFilter(DeviceType type, bool enabled)
    {
        // Adds and removes change the list in place; only the name-based property change tells
        // bindings to refresh.
        if (enabled)
        {
            // Do not attempt to add a filter that already exist in the collection.
            if (this.DeviceTypeFilters.Contains(type))
            {
                return;
            }

            this.DeviceTypeFilters.Add(type);
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406591139));
            return;
        }

        // Do not attempt to remove a filter that doesn't exist in the collection.
        if (!this.DeviceTypeFilters.Contains(type))
        {
            return;
        }

        // Do not let the user uncheck the last filter, just return since
        // no change has been made.
        if (this.DeviceTypeFilters.Count == 1)
        {
            // At least one device type always stays enabled, so a request to remove the last one
            // is ignored.
            return;
        }

        this.DeviceTypeFilters.Remove(type);
        this.RaisePropertyChanged2(StringResolver.ResolveString(-406591139));
    }

    /// <summary>
    /// Clears the sort description for the hardware monitoring table and invokes the sort reset event.
    /// </summary>
    public void ResetSort()
    {
        // A default SortDescription means no sort. It goes through the property, so
        // PropertyChanged fires before sortReset.
        this.SortDescription = new SortDescription();
        this.sortReset?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Registers an event to monitor sort resets.
    /// </summary>
    /// <param name="eventHandler">The event listener.</param>
    public void AddSortReset(EventHandler<EventArgs> eventHandler)
    {
        this.sortReset += eventHandler;
    }

    /// <summary>
    /// Unregisters an event to monitor sort resets.
    /// </summary>
    /// <param name="eventHandler">The event listener.</param>
    public void RemoveSortReset(EventHandler<EventArgs> eventHandler)
    {
        this.sortReset -= eventHandler;
    }

    /// <summary>
    /// Registers an event to monitor sort changes.
    /// </summary>
    /// <param name="eventHandler">The event listener.</param>
    public void AddSortChanged(EventHandler<EventArgs> eventHandler)
    {
        this.sortChanged += eventHandler;
    }

    /// <summary>
    /// Unregisters an event to monitor sort changes.
    /// </summary>
    /// <param name="eventHandler">The event listener.</param>
    public void RemoveSortChanged(EventHandler<EventArgs> eventHandler)
    {
        this.sortChanged -= eventHandler;
    }
}
