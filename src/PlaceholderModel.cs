/// <summary>
/// An empty class with no state or behaviour beyond its default constructor.
/// </summary>
public sealed class PlaceholderModel
{
    public PlaceholderModel()
    {
    }
}
