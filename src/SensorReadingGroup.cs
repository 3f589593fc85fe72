/// <summary>
/// Value type that bundles source info, device info and one reading in public fields.
/// </summary>
public struct SensorReadingGroup
{
    public SensorSourceInfo Source;

    public SensorDeviceInfo Device;

    public SensorReading Reading;
}
