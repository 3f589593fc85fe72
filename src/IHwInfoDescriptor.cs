/*
 * Describes one hardware component through identity strings, a frequency, a description and info
 * sections, with a LoadSnapshot method that takes a HardwareComponent.
 */
using System.Collections.Generic;

#pragma warning disable 1591

public interface IHwInfoDescriptor {
    /// <summary>
    /// Name is nullable, unlike the string getters.
    /// </summary>
    string? Name { get; }
    HardwareComponent Component { get; }
    string GetManufacturer();
    string GetModelName();
    string GetCodename();
    string GetSerialNumber();
    string GetFirmwareVersion();
    double GetFrequency();
    string GetDipSwitch();
    List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection> GetSections();
    string GetDescription();
    void LoadSnapshot(HardwareComponent component);
}
