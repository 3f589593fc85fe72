/*
 * Four 64-bit words followed by a 2048-byte block, 2080 bytes in all under default sequential
 * struct layout.
 */
using System.Runtime.InteropServices;

public struct StressBuffer {
    public ulong Word1;
    public ulong Word2;
    public ulong Word3;
    public ulong Word4;
    public StressPaddingBlock Padding;

    [StructLayout(LayoutKind.Sequential, Size = 2048)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct StressPaddingBlock
    {
        public byte Data;
    }
}
