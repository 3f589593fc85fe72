/// <summary>
/// Large value type for memory benchmark data: five ulong fields placed around two padded blocks.
/// Laid out in sequence, it spans 18472 bytes inline or on the stack.
/// </summary>
public struct MemoryBenchmarkBuffer
{
    public ulong FirstValue;
    public ulong SecondValue;
    public LargeBlock LargeBlockField;
    public ulong ThirdValue;
    public ulong FourthValue;
    public ulong FifthValue;
    public SmallBlock SmallBlockField;
    /// <summary>
    /// Size fixes this block at 16384 bytes, though only Data's first 8 are named; the rest is
    /// reachable only through pointers.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16384)]
    [System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    public struct LargeBlock
    {
        public ulong Data;
    }
    /// <summary>
    /// Padded to 2048 bytes, with only the first byte named as Data.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 2048)]
    [System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    public struct SmallBlock
    {
        public byte Data;
    }
}
