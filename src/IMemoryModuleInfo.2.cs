/// <summary>
/// Describes one memory module through string getters, an ECC flag and HwInfo sections. SetInfo
/// loads it from a HardwareComponent.
/// </summary>
public interface IMemoryModuleInfo
{
    string Type { get; }
    int GetIndex();
    string GetDescription();
    string GetFrequency();
    string GetCapacity();
    string GetSerialNumber();
    bool IsEcc();
    string Name { get; }
    string GetSpeed();
    string GetFormFactor();
    System.Collections.Generic.List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection> GetSections();
    void SetInfo(HardwareComponent p0);
}
