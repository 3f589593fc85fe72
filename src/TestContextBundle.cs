/// <summary>
/// Groups sensor info, native sensor info and a reading so they can be passed as one value.
/// </summary>
public struct TestContextBundle {
    public SensorInfo2 Info;
    public NativeSensorInfo Settings;
    public SensorReading Options;
}
