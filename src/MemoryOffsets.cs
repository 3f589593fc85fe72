/*
 * Eight fixed IntPtr values, each equal to the number in its field name, created once when the
 * class is first used.
 */
using System;

public static class MemoryOffsets
{
    public static readonly IntPtr Offset396 = new IntPtr(396);
    public static readonly IntPtr Offset640 = new IntPtr(640);
    public static readonly IntPtr Offset375 = new IntPtr(375);
    public static readonly IntPtr Offset759 = new IntPtr(759);
    public static readonly IntPtr Offset552 = new IntPtr(552);
    public static readonly IntPtr Offset183 = new IntPtr(183);
    public static readonly IntPtr Offset284 = new IntPtr(284);
    public static readonly IntPtr Offset142 = new IntPtr(142);
}
