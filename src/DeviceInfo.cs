/*
 * Wraps one sensor section as a display record holding its device name, an icon key chosen from
 * its device type, and a list of categories that starts empty and is filled from outside through
 * SetComponents.
 */
using GarteVio.Models.SysInfo;
using System;
using System.Collections.Generic;

public sealed class DeviceInfo
{
    private string deviceName;
    private string avatarKey;
    private List<CategoryItem> categories;

    public DeviceInfo(ISensor deviceSection)
    {
        // Starting with an empty list means GetComponents returns null only if a caller later
        // passes null to SetComponents.
        SetComponents(new List<CategoryItem>());
        Name = deviceSection.DeviceName;

        var avatarKeySuffix = string.Empty;
        // Cpu, Other and System share the Microchip key; a DeviceType outside the seven listed
        // here stops construction with ArgumentOutOfRangeException.
        switch (deviceSection.DeviceType)
        {
            case DeviceType.Cpu:
                avatarKeySuffix = "Microchip";
                break;
            case DeviceType.Gpu:
                avatarKeySuffix = "Gamepad";
                break;
            case DeviceType.Motherboard:
                avatarKeySuffix = "MotherboardOutline";
                break;
            case DeviceType.Storage:
                avatarKeySuffix = "Harddisk";
                break;
            case DeviceType.Other:
                avatarKeySuffix = "Microchip";
                break;
            case DeviceType.Memory:
                avatarKeySuffix = "DeveloperBoard";
                break;
            case DeviceType.System:
                avatarKeySuffix = "Microchip";
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        SetTypeLabel(avatarKeySuffix);
    }

    public string Name
    {
        get => deviceName;
        set => deviceName = value;
    }

    public string GetTypeLabel() => avatarKey;

    public void SetTypeLabel(string typeLabel) => avatarKey = typeLabel;

    public List<CategoryItem> GetComponents() => categories;

    public void SetComponents(List<CategoryItem> components) => categories = components;
}
