/// <summary>
/// Mutable pair of integer X and Y fields, both zero by default.
/// </summary>
internal struct Point2
{
    public int X;
    public int Y;
}
