/// <summary>
/// Holds unsigned single-bit values as static readonly fields, ranging from 1 up to 1048576, plus
/// two fields that are both zero. The fields are readonly rather than const, so they are read at
/// run time and can't appear in switch case labels or attribute arguments. Combine them with
/// bitwise OR and test them with AND.
/// </summary>
public static class FlagValues {
    public static readonly uint Flag1 = 1u;
    public static readonly uint Flag2 = 2u;
    public static readonly uint Flag0 = 0u;
    public static readonly uint Flag4 = 4u;
    public static readonly uint Flag8 = 8u;
    public static readonly uint Flag16 = 16u;
    public static readonly uint Flag32 = 32u;
    public static readonly uint Flag64 = 64u;
    public static readonly uint Flag128 = 128u;
    public static readonly uint Flag256 = 256u;
    public static readonly uint Flag1024 = 1024u;
    public static readonly uint Flag2048 = 2048u;
    public static readonly uint Flag4096 = 4096u;
    public static readonly uint Flag8192 = 8192u;
    public static readonly uint Flag16384 = 16384u;
    public static readonly uint Flag32768 = 32768u;
    public static readonly uint Flag65536 = 65536u;
    public static readonly uint Flag131072 = 131072u;
    public static readonly uint Flag262144 = 262144u;
    public static readonly uint Flag524288 = 524288u;
    public static readonly uint Flag1048576 = 1048576u;
    public static readonly uint Flag0Alias = 0u;
}
