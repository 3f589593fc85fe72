/*
 * System-wide hardware contract: core and thread counts, the CPU list, support and instruction set
 * checks, sensor count, five aggregate float readings, a Name and Refresh.
 */
using System.Collections.Generic;

public interface ISystemInfoProvider
{
    int GetCoreCount();

    int GetThreadCount();

    List<ICpuInfo> GetCpus();

    bool IsCpuSupported();

    bool IsGpuSupported();

    bool IsMemorySupported();

    bool SupportsAvx2();

    bool SupportsAvx512();

    int GetSensorCount();

    bool IsAvailable();

    float GetTemperature();

    float GetVoltage();

    float GetPower();

    float GetFrequency();

    float GetUsage();

    string Name { get; }

    void Refresh();
}
