/// <summary>
/// Minimal contract: a read-only name and a settable DoUpdate flag.
/// </summary>
public interface IUpdatableItem
{
    string Name { get; }

    bool DoUpdate { get; set; }
}
