/// <summary>
/// Holds a device name and two sensor slots, each with a getter and a setter.
/// </summary>
public interface ISensorDeviceHolder
{
    ISensor GetFirstSensor();

    void SetFirstSensor(ISensor sensor);

    ISensor GetSecondSensor();

    void SetSecondSensor(ISensor sensor);

    string DeviceName { get; set; }
}
