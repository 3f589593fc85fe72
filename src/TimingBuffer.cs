/*
 * Same shape as StressBuffer: four 64-bit words, then a 2048-byte block, 2080 bytes under default
 * sequential layout.
 */
using System.Runtime.InteropServices;

public struct TimingBuffer {
    public ulong Word1;
    public ulong Word2;
    public ulong Word3;
    public ulong Word4;
    public SensorPaddingBlock Padding;

    [StructLayout(LayoutKind.Sequential, Size = 2048)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct SensorPaddingBlock
    {
        public byte Data;
    }
}
