/// <summary>
/// Holds a sensor's name, identifier and unit with no checks: the name is a property, while
/// identifier and unit use get and set methods.
/// </summary>
public sealed class SensorInfo
{
    private string sensorName;
    private string sensorIdentifier;
    private string sensorUnit;

    public SensorInfo()
    {
    }

    public string SensorName
    {
        get => sensorName;
        set => sensorName = value;
    }

    public string GetSensorIdentifier() => sensorIdentifier;
    public void SetSensorIdentifier(string identifier) => sensorIdentifier = identifier;
    public string GetSensorUnit() => sensorUnit;
    public void SetSensorUnit(string unit) => sensorUnit = unit;
}
