/*
 * Wraps one DXGI adapter description for display and lookup. The constructor copies the
 * AdapterDesc1 and builds a display name from its description with three regex replacements and a
 * trim. It then matches the adapter LUID to a registry subkey and reads one string value under
 * that device's key to set a flag. Memory getters turn the description's byte counts into MiB,
 * while the display index and the output list can still change after construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Silk.NET.DXGI;

public sealed class GpuAdapter : AdapterInfoBase
{
    private readonly AdapterDesc1 _adapterDesc1;

    private readonly string _name;

    private readonly uint _platformId;

    private int _graphicsCardNumber;

    /// <summary>
    /// Name of the registry subkey whose stored value matched the adapter LUID, returned by
    /// GetDriverVersion; it stays null when no subkey matched.
    /// </summary>
    private readonly string _pnpDeviceId;

    /// <summary>
    /// Result of IsGpuOnBattery for the matched subkey, returned by GetIsHidden; false when no
    /// subkey matched.
    /// </summary>
    private readonly bool _onBattery;

    private List<string> _resolutions;

    public uint GetDeviceId()
    {
        return _platformId;
    }

    public string Name => _name;

    public int GetIndex()
    {
        return _graphicsCardNumber;
    }

    public void SetDisplayIndex(int index)
    {
        _graphicsCardNumber = index;
    }

    public string Description
    {
        get
        {
            // Index 0 shows the bare name, and any higher index appends a formatted suffix holding
            // the index plus one, so index 1 is shown with 2.
            if (GetIndex() > 0)
            {
                return _name + string.Format(StringResolver.ResolveString(-406599931), GetIndex() + 1);
            }

            return _name;
        }
    }

    public int GetTotalMemoryMiB()
    {
        // Bytes become MiB through two truncating divisions by 1024, so 8589934592 bytes gives
        // 8192.
        return (int)(_adapterDesc1.DedicatedVideoMemory / 1024 / 1024);
    }

    public int GetDedicatedSystemMemoryMiB()
    {
        return (int)(_adapterDesc1.DedicatedSystemMemory / 1024 / 1024);
    }

    public int GetSharedSystemMemoryMiB()
    {
        return (int)(_adapterDesc1.SharedSystemMemory / 1024 / 1024);
    }

    public int GetPciDeviceId()
    {
        return (int)_adapterDesc1.DeviceId;
    }

    public uint GetLuidHigh()
    {
        return (uint)_adapterDesc1.AdapterLuid.High;
    }

    public uint GetLuidLow()
    {
        return _adapterDesc1.AdapterLuid.Low;
    }

    public uint GetSubSysId()
    {
        return _adapterDesc1.SubSysId;
    }

    public uint Flags => _adapterDesc1.Flags;

    public string GetDriverVersion()
    {
        return _pnpDeviceId;
    }

    public bool GetIsHidden()
    {
        return _onBattery;
    }

    public List<string> GetOutputNames()
    {
        return _resolutions;
    }

    public void SetResolutions(List<string> resolutions)
    {
        _resolutions = resolutions;
    }

    public unsafe GpuAdapter(AdapterDesc1 adapterDesc1, List<string> resolutions, uint platformId)
    {
        _adapterDesc1 = adapterDesc1;
        _platformId = platformId;
        // The description is a fixed wide-character buffer, and the string ends at its first null
        // character.
        string text = Marshal.PtrToStringAuto((IntPtr)adapterDesc1.Description);
        _name = Regex.Replace(text, StringResolver.ResolveString(-406599708), string.Empty, RegexOptions.IgnoreCase);
        _name = Regex.Replace(_name, StringResolver.ResolveString(-406599703), string.Empty, RegexOptions.IgnoreCase);
        _name = Regex.Replace(_name, StringResolver.ResolveString(-406599681), StringResolver.ResolveString(-406593299));
        _name = _name.Trim();
        SetResolutions(resolutions);
        // Rebuilds the 64-bit LUID with High as the upper 32 bits, so High 1 and Low 5 give
        // 4294967301.
        string text2 = GetRegistryKeyForAdapterLuid(((long)adapterDesc1.AdapterLuid.High << 32) + (long)adapterDesc1.AdapterLuid.Low);
        // With no matching subkey the device id stays null and the flag false, and the second
        // registry read is skipped.
        if (string.IsNullOrEmpty(text2))
        {
            _onBattery = false;
            return;
        }

        _pnpDeviceId = text2;
        _onBattery = IsGpuOnBattery(GetDriverVersion());
    }

    private string GetRegistryKeyForAdapterLuid(long luidAsInt64)
    {
        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(StringResolver.ResolveString(-406599927));
        if (registryKey == null)
        {
            return string.Empty;
        }

        // Returns the first child, in enumeration order, whose named value is a QWORD equal to the
        // LUID. Children that lack the value or store another kind are skipped before the cast to
        // long.
        string[] subKeyNames = registryKey.GetSubKeyNames();
        foreach (string text in subKeyNames)
        {
            RegistryKey registryKey2 = registryKey.OpenSubKey(text);
            if (registryKey2.GetValue(StringResolver.ResolveString(-406599882)) == null || registryKey2.GetValueKind(StringResolver.ResolveString(-406599882)) != RegistryValueKind.QWord)
            {
                continue;
            }

            long num = (long)registryKey2.GetValue(StringResolver.ResolveString(-406599882));
            if (num == luidAsInt64)
            {
                return text;
            }
        }

        return string.Empty;
    }

    private bool IsGpuOnBattery(string pnpDeviceId)
    {
        // The key path places the matched subkey name between two fixed resolved parts.
        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(StringResolver.ResolveString(-406599868) + pnpDeviceId + StringResolver.ResolveString(-406599818));
        if (registryKey == null)
        {
            return false;
        }

        // A missing key, a missing value or a value that is not REG_SZ each yield false.
        if (registryKey.GetValue(StringResolver.ResolveString(-406599813)) == null || registryKey.GetValueKind(StringResolver.ResolveString(-406599813)) != RegistryValueKind.String)
        {
            return false;
        }

        string text = (string)registryKey.GetValue(StringResolver.ResolveString(-406599813));
        // Only the registry text is upper-cased before the exact comparison with the resolved
        // constant.
        return text.ToUpper() == StringResolver.ResolveString(-406601587);
    }
}
