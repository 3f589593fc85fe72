/// <summary>
/// Keeps only the top eight bits of an int and clears the lower 24. For example, 0x12345678 becomes
/// 0x12000000, and negative inputs keep their sign bit.
/// </summary>
internal static class HighByteMask
{
    public static int MaskHighByte(int value)
    {
        return value & -16777216;
    }
}
