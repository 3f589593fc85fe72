/// <summary>
/// Interface with no members; types implement it without providing anything.
/// </summary>
public interface AreaViewModel
{
}
