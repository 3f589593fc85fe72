/// <summary>
/// Base entry with a single public Name field, extended by CountedEntry.
/// </summary>
public class NamedEntry
{
    public string Name;
}
