/// <summary>
/// Pairs a named entry with a plain double value field.
/// </summary>
public class NumericOption : NamedEntry
{
    public double Value;
}
