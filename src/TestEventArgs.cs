/*
 * Carries the row, column, name and size of a test event from the raiser to its handlers; any
 * value never set stays 0 or null.
 */
using System;

public sealed class TestEventArgs : EventArgs
{
    private int _row;

    private int _column;

    private string _name;

    private ulong _size;

    public int GetRow()
    {
        return _row;
    }

    public void SetRow(int value)
    {
        _row = value;
    }

    public int GetColumn()
    {
        return _column;
    }

    public void SetColumn(int value)
    {
        _column = value;
    }

    public string Name
    {
        get => _name;

        set => _name = value;
    }

    public ulong GetSize()
    {
        return _size;
    }

    public void SetSize(ulong value)
    {
        _size = value;
    }
}
