/*
 * Property change event arguments that also carry an integer index, passed as parent and read back
 * through GetIndex.
 */
using System.ComponentModel;

public sealed class IndexedPropertyChangedEventArgs : PropertyChangedEventArgs
{
    private readonly int index;

    /// <inheritdoc />
    public IndexedPropertyChangedEventArgs(int parent, string propertyName)
        : base(propertyName)
    {
        // The second constructor copies the property name from existing arguments, so they can be
        // wrapped with an index added.
        index = parent;
    }

    /// <inheritdoc />
    public IndexedPropertyChangedEventArgs(int parent, PropertyChangedEventArgs e)
        : this(parent, e.PropertyName)
    {
    }

    public int GetIndex()
    {
        return index;
    }
}
