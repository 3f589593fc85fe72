using System.Collections.Generic;
using GarteVio.Models.SysInfo;

/// <summary>
/// Holds the built-in default sensor filters; the list is filled once in the constructor and starts
/// with no pending changes.
/// </summary>
public sealed class SensorCatalog : IItemSource
{
    /// <summary>
    /// Stored from the constructor but not read anywhere in this class.
    /// </summary>
    private readonly ICommandLineOptions options;
    private List<SensorFilter> items;

    private bool hasChanges;

    public SensorCatalog(ICommandLineOptions commandLineOptions)
    {
        options = commandLineOptions;
        SetItems(new List<SensorFilter>());
        // SetItems must run first, since LoadDefaults appends to the list returned by GetItems and
        // would fail on a null list.
        LoadDefaults();
    }

    /// <summary>
    /// Returns the live list, not a copy; callers that add or remove entries change the catalog
    /// itself, and the change flag is not updated by such edits.
    /// </summary>
    public List<SensorFilter> GetItems()
    {
        return items;
    }

    private void SetItems(List<SensorFilter> value)
    {
        items = value;
    }

    public bool HasItems()
    {
        return hasChanges;
    }

    private void SetHasChanges(bool value)
    {
        hasChanges = value;
    }

    private void LoadDefaults()
    {
        // Filling the defaults does not count as a change, so hasChanges stays false after
        // construction.
        SetHasChanges(false);
        // Order of insertion is the order callers see from GetItems; entries are grouped by sensor
        // class, then by device.
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Temperature,
            DeviceType = DeviceType.Cpu,
            Name = StringResolver.ResolveString(-406587597)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Temperature,
            DeviceType = DeviceType.Cpu,
            Name = StringResolver.ResolveString(-406587580)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Temperature,
            DeviceType = DeviceType.Cpu,
            Name = StringResolver.ResolveString(-406587566)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Temperature,
            DeviceType = DeviceType.Gpu,
            Name = StringResolver.ResolveString(-406587549)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Voltage,
            DeviceType = DeviceType.Cpu,
            Name = StringResolver.ResolveString(-406587523)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Voltage,
            DeviceType = DeviceType.Motherboard,
            Name = StringResolver.ResolveString(-406589302)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Voltage,
            DeviceType = DeviceType.Motherboard,
            Name = StringResolver.ResolveString(-406589295)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Voltage,
            DeviceType = DeviceType.Motherboard,
            Name = StringResolver.ResolveString(-406589275)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Voltage,
            DeviceType = DeviceType.Gpu,
            Name = StringResolver.ResolveString(-406589258)
        });
        // No DeviceType is set here, so this filter keeps the property's default value rather than
        // naming a device.
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Fan,
            Name = StringResolver.ResolveString(-406608615)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Frequency,
            DeviceType = DeviceType.Cpu,
            Name = StringResolver.ResolveString(-406589241)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Frequency,
            DeviceType = DeviceType.Gpu,
            Name = StringResolver.ResolveString(-406589232)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Frequency,
            DeviceType = DeviceType.Gpu,
            Name = StringResolver.ResolveString(-406589202)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Power,
            DeviceType = DeviceType.Cpu,
            Name = StringResolver.ResolveString(-406589433)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Power,
            DeviceType = DeviceType.Cpu,
            Name = StringResolver.ResolveString(-406589411)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Power,
            DeviceType = DeviceType.Gpu,
            Name = StringResolver.ResolveString(-406589397)
        });
        // Like the fan entry, this current filter leaves DeviceType at its default.
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Current,
            Name = StringResolver.ResolveString(-406589383)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Usage,
            DeviceType = DeviceType.Cpu,
            Name = StringResolver.ResolveString(-406589365)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Usage,
            DeviceType = DeviceType.Gpu,
            Name = StringResolver.ResolveString(-406589341)
        });
        // This usage filter alone in its group leaves DeviceType unset, unlike its CPU and GPU
        // neighbours.
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Usage,
            Name = StringResolver.ResolveString(-406589315)
        });
        GetItems().Add(new SensorFilter
        {
            SensorClass = SensorClass.Usage,
            DeviceType = DeviceType.Gpu,
            Name = StringResolver.ResolveString(-406589026)
        });
    }
}
