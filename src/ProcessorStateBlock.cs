/// <summary>
/// An unsafe struct of 18,472 bytes in default sequential layout: two ulongs, a 2,048-ulong fixed
/// buffer, three more ulongs and a 2,048-byte fixed buffer.
/// </summary>
public unsafe struct ProcessorStateBlock
{
    public ulong Sequence;
    public ulong Timestamp;
    public fixed ulong LargeBuffer[2048];
    public ulong Checksum;
    public ulong Generation;
    public ulong Reserved;
    public fixed byte SmallBuffer[2048];
}
