/*
 * Describes one memory module: speed in MHz as an int, an ECC flag, and detail sections. Text
 * fields cover manufacturer, part and serial number, form factor and voltage, with voltage kept as
 * a string. UpdateFrom takes an HwInfoTreeNode.
 */
using System.Collections.Generic;
using GarteVio.Models.SysInfo.HwInfo;

public interface IMemoryModuleInfo
{
    int GetSpeedMhz();
    string Type { get; }
    string GetManufacturer();
    string GetPartNumber();
    bool HasEccSupport();
    string GetSerialNumber();
    string Name { get; }
    string GetFormFactor();
    string GetVoltage();
    List<HwInfoComponentSection> GetSections();
    void UpdateFrom( HwInfoTreeNode node );
}
