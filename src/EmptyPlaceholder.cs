/// <summary>
/// Class with no fields or behavior beyond a public parameterless constructor.
/// </summary>
public sealed class EmptyPlaceholder
{
    public EmptyPlaceholder()
    {
    }
}
