/// <summary>
/// Value type with a single 64-bit unsigned field, eight bytes in size.
/// </summary>
public struct Block8 {
    public ulong Slot0;
}
