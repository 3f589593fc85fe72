/*
 * A named hardware component with display, value and status labels, detail sections and a Refresh
 * method.
 */
using System.Collections.Generic;
using GarteVio.Models.SysInfo.HwInfo;

public interface IHardwareComponentInfo
{
    List<HwInfoComponentSection> GetSections();
    string Name { get; }
    string GetDisplayLabel();
    string GetValueLabel();
    string GetStatusLabel();
    void Refresh();
}
