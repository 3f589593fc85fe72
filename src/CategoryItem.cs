/// <summary>
/// Sealed class with no members, so its instances hold no state.
/// </summary>
public sealed class CategoryItem
{
}
