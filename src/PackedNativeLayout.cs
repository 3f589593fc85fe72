/*
 * Fixes an exact byte layout of eighteen ints, two 2048-byte blocks, four more ints and a final
 * 2048-byte block.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

/// <summary>
/// Sequential with Pack = 1 leaves no padding, so BlockA starts at 72 (18 × 4), BlockB at 2120,
/// Part19 at 4168 and BlockC at 4184, for 6232 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PackedNativeLayout
{
    public int Part01;
    public int Part02;
    public int Part03;
    public int Part04;
    public int Part05;
    public int Part06;
    public int Part07;
    public int Part08;
    public int Part09;
    public int Part10;
    public int Part11;
    public int Part12;
    public int Part13;
    public int Part14;
    public int Part15;
    public int Part16;
    public int Part17;
    public int Part18;
    public BlockA2048 BlockA;
    public BlockB2048 BlockB;
    public int Part19;
    public int Part20;
    public int Part21;
    public int Part22;
    public BlockC2048 BlockC;

    /// <summary>
    /// Size = 2048 makes each block 2048 bytes although it declares one small field;
    /// UnsafeValueType marks it as holding a buffer that may overflow.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 2048)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct BlockA2048
    {
        public int Data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 2048)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct BlockB2048
    {
        public int Data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 2048)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct BlockC2048
    {
        public byte Data;
    }
}
