using System;

/// <summary>
/// Event arguments that carry an object value.
/// </summary>
public sealed class ObjectEventArgs : EventArgs
{
    /// <summary>
    /// The value.
    /// </summary>
    private object data;

    /// <summary>
    /// Initializes a new instance of the <see cref="ObjectEventArgs"/>
    /// class.
    /// </summary>
    public ObjectEventArgs()
    {
    }

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <returns>
    /// The value object.
    /// </returns>
    public object GetValue()
    {
        // Returns null until SetValue has been called.
        return this.data;
    }

    /// <summary>
    /// Sets the value.
    /// </summary>
    /// <param name="value">
    /// The value parameter.
    /// </param>
    public void SetValue(object value)
    {
        this.data = value;
    }
}
