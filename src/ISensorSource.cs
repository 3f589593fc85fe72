using System.Collections.Generic;

#pragma warning disable 1591

/// <summary>
/// Contract for one source of hardware sensors. It exposes the hardware it describes and the
/// sensors it currently holds.
/// </summary>
public interface ISensorSource
{
    HardwareComponent GetHardware();
    HardwareComponent GetRootComponent();
    HardwareComponent GetHardwareInfo();
    HardwareComponent __n0bedc5d782541ee010e35e27();
    void Reload();
    List<ISensor> GetSensors();
    /// <summary>
    /// Refresh, Reset, Stop and Release are separate calls, so implementers must not fold one into
    /// another.
    /// </summary>
    void Refresh();
    void Reset();
    void Stop();
    void Release();
}
