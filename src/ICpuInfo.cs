/*
 * Contract describing one processor: getter methods return identity strings, thread and core
 * counts, feature flags and single sensor readings, CpuReport exposes a hardware component, and
 * Update receives a new component together with an index.
 */
using System.Collections.Generic;
using GarteVio.Interfaces.Models.SysInfo.Cpu;
using GarteVio.Models.SysInfo.HwInfo;

public interface ICpuInfo
{
    string Name { get; }

    HardwareComponent CpuReport { get; }

    string GetVendor();

    string GetModel();

    string GetCodeName();

    string GetSocket();

    string GetArchitecture();

    int GetThreadCount();

    int GetCoreCount();

    bool HasHyperThreading();

    bool HasSse();

    bool HasAvx();

    ProcessorManufacturer GetProcessorManufacturer();

    int GetFamily();

    string GetStepping();

    string GetRevision();

    string GetLithography();

    float GetTemperature();

    float GetPower();

    float GetVoltage();

    float GetFrequency();

    List<HwInfoComponentSection> GetSections();

    /// <summary>
    /// Each of these returns a whole sensor list, in contrast to the single float readings above.
    /// </summary>
    List<ISensor> GetTemperatureSensors();

    List<ISensor> GetVoltageSensors();

    List<ISensor> GetPowerSensors();

    List<ISensor> GetFrequencySensors();

    float GetUsage();

    void Update(HardwareComponent component, int index);
}
