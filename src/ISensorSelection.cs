/// <summary>
/// Named selection with a settable DoUpdate flag.
/// </summary>
public interface ISensorSelection
{
    string Name { get; }

    bool DoUpdate { get; set; }
}
