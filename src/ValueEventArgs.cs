/*
 * Carries one object value to event handlers; GetValue returns null until SetValue runs.
 */
using System;

public sealed class ValueEventArgs : EventArgs
{
    private object? _value;

    public ValueEventArgs() { }

    public object GetValue() => _value!;

    public void SetValue(object value) => _value = value;
}
