/*
 * A descriptor whose tag list, default flags and order can be set, while most other members return
 * fixed zeros, empty text, false or a constant priority. GridRowState only holds a row count and a
 * column count.
 */
using System;
using System.Collections.Generic;

public sealed class TestOptions : ISensorDescriptor
{
    private uint _defaultFlags;
    private List<string> _tags;
    private int _order;

    public TestOptions()
    {
        // Starts with a one-element tag list.
        SetTargets(new List<string> { ResourceStrings.GetString(1375907398) });
    }

    public uint GetDefaultFlags() => _defaultFlags;

    public void SetIdentifier(uint a)
    {
        _defaultFlags = a;
    }

    public uint GetFlagShift() => 0;

    public uint GetFlagCount() => 0;

    public string Description => ResourceStrings.GetString(1375907445);

    public int MinIndex => 0;

    public int GetMaxIndex() => 0;

    public int GetCount() => 0;

    public List<string> GetTags() => _tags;

    /// <summary>
    /// Stores the caller's list itself, so later changes to that list show up in GetTags.
    /// </summary>
    public void SetTargets(List<string> a)
    {
        _tags = a;
    }

    public int GetPriority() => 140;

    public string Name { get; set; }

    public int GetOrder() => _order;

    /// <summary>
    /// GetOrder returns the stored value, while GetPriority stays at 140.
    /// </summary>
    public void SetPriority(int a)
    {
        _order = a;
    }

    public uint GetFlagMask() => 0;

    public uint Flags => 0;

    public string GetDisplayText() => string.Empty;

    public bool IsVisible() => false;
}

public sealed class GridRowState
{
    private int _columnCount;

    public int RowCount { get; set; }

    public int GetColumnCount() => _columnCount;

    public void SetColumnCount(int columnCount) => _columnCount = columnCount;
}
