/// <summary>
/// Rounds value to the nearest multiple, halves away from zero: 25 with multiple 10 gives 2.5, then
/// 3, then 30.
/// </summary>
public static class RoundingUtilities
{
    public static int RoundToMultiple(int value, int multiple)
    {
        return (int)System.Math.Round(value / (double)multiple, System.MidpointRounding.AwayFromZero) * multiple;
    }
}
