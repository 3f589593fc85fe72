/// <summary>
/// Unsafe struct of four ulong fields followed by an inline fixed buffer of 2048 bytes.
/// </summary>
public unsafe struct LinpackBuffer
{
    public ulong First;
    public ulong Second;
    public ulong Third;
    public ulong Fourth;
    public fixed byte Padding[2048];
}
