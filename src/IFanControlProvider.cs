/// <summary>
/// Opens a device by index and reads its names, status, info and raw hardware records. It also sets
/// modes and can switch to simulation.
/// </summary>
public interface IFanControlProvider
{
    void Open(uint index);

    void Close();

    int GetStatus();

    void TrySetMode(int mode);

    string GetName(int index);

    RawHardwareRecord Query(SensorReading reading, int index, int subIndex);

    string GetInfo();

    void Release();

    void EnableSimulation();
}
