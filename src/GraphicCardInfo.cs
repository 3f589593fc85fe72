/*
 * Graphics adapter record in which only the device id, name, index and output names can be set.
 * Every other member returns a fixed value: a constant description, PCI device id 140, an empty
 * driver version, and zero for memory sizes, LUID parts, subsystem id and flags.
 */
using System.Collections.Generic;

public sealed class GraphicCardInfo : AdapterInfoBase
{
    private uint _id;
    private List<string> _monitors;
    private string _name;
    private int _deviceIndex;

    public GraphicCardInfo()
    {
        // Starts with one output name, so the output list is set after construction.
        SetArguments(new List<string> { "DisplayPort-0" });
    }

    public uint GetDeviceId() => _id;

    public void SetDeviceId(uint value)
    {
        _id = value;
    }

    public uint GetLuidHigh() => 0;

    public uint GetLuidLow() => 0;

    public string Description => "GTX 472";

    public int GetTotalMemoryMiB() => 0;

    public int GetDedicatedSystemMemoryMiB() => 0;

    public int GetSharedSystemMemoryMiB() => 0;

    /// <summary>
    /// Returns the stored list itself, so a caller's changes to it show up here.
    /// </summary>
    public List<string> GetOutputNames() => _monitors;

    public void SetArguments(List<string> value)
    {
        _monitors = value;
    }

    public int GetPciDeviceId() => 140;

    public string Name
    {
        get => _name;
        set => _name = value;
    }

    public int GetIndex() => _deviceIndex;

    public void SetIndex(int value)
    {
        _deviceIndex = value;
    }

    public uint GetSubSysId() => 0;
        
    public uint Flags => 0;

    public string GetDriverVersion() => string.Empty;

    public bool GetIsHidden() => false;
}
