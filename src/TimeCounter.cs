/// <summary>
/// Wraps one 64-bit unsigned tick count in its own 8-byte struct.
/// </summary>
public struct TimeCounter {
    public ulong Ticks;
}
