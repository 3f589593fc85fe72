/// <summary>
/// Holds a sensor's device name, name and location index as plain settable values. The
/// parameterless constructor leaves the names null and the index at -1, while the other constructor
/// copies all three from the sensor through its ISensorItem view.
/// </summary>
public sealed class GpuInfoSnapshot
{
    private string deviceName;
    private string name;
    private int locationIndex;

    public GpuInfoSnapshot()
    {
        LocationIndex = -1;
    }

    public GpuInfoSnapshot(ISensor sensor)
    {
        ISensorItem sensorItem = sensor;
        DeviceName = sensorItem.DeviceName;
        Name = sensorItem.Name;
        LocationIndex = sensorItem.LocationIndex;
    }

    public string DeviceName
    {
        get => deviceName;
        set => deviceName = value;
    }

    public string Name
    {
        get => name;
        set => name = value;
    }

    public int LocationIndex
    {
        get => locationIndex;
        set => locationIndex = value;
    }
}
