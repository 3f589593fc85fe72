/*
 * A source of hardware info and sensors, with reload, refresh, reset, stop and release steps.
 */
using System.Collections.Generic;

#pragma warning disable 1591

public interface ISensorSource
{
    HardwareComponent GetHardwareInfo();
    void Reload();
    List<ISensor> GetSensors();
    void Refresh();
    void Reset();
    void Stop();
    void Release();
}
