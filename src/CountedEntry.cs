/// <summary>
/// Extends NamedEntry with a public Count field alongside the inherited Name.
/// </summary>
public sealed class CountedEntry : NamedEntry
{
    public int Count;
}
