/*
 * Carries one double value to event handlers, which read it through GetValue.
 */
using System;

public sealed class DoubleValueEventArgs : EventArgs
{
    private readonly double _value;

    internal DoubleValueEventArgs(double value)
    {
        _value = value;
    }

    public double GetValue() => _value;
}
