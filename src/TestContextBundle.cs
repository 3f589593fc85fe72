/// <summary>
/// Bundles a SensorInfo2, a NativeSensorInfo and a SensorReading into one value.
/// </summary>
public struct TestContextBundle {
    public SensorInfo2 Component;
    public NativeSensorInfo Reading;
    public SensorReading Options;
}
