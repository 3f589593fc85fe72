/*
 * EventArgs that carries one integer, read and replaced through a getter and setter pair.
 */
using System;

public sealed class ValueHolder : EventArgs
{
    private int value;

    public int GetValue()
    {
        return value;
    }

    public void SetValue(int value)
    {
        this.value = value;
    }
}
