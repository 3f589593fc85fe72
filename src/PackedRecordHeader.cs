/*
 * Declares a 6,232-byte struct with byte-packed sequential layout: 18 int slots, two 512-int fixed
 * buffers, four more int slots and a 2,048-byte buffer.
 */
using System.Runtime.InteropServices;

[StructLayout( LayoutKind.Sequential, Pack = 1 )]
internal unsafe struct PackedRecordHeader
{
    public int Slot01;
    public int Slot02;
    public int Slot03;
    public int Slot04;
    public int Slot05;
    public int Slot06;
    public int Slot07;
    public int Slot08;
    public int Slot09;
    public int Slot10;
    public int Slot11;
    public int Slot12;
    public int Slot13;
    public int Slot14;
    public int Slot15;
    public int Slot16;
    public int Slot17;
    public int Slot18;
    /// <summary>
    /// Starts at byte offset 72 (18 ints of 4 bytes). Each int buffer takes 2,048 bytes, so Slot19
    /// lands at offset 4,168.
    /// </summary>
    public fixed int FirstIntBuffer[512];
    public fixed int SecondIntBuffer[512];
    public int Slot19;
    public int Slot20;
    public int Slot21;
    public int Slot22;
    /// <summary>
    /// Starts at offset 4,184, after the four 4-byte slots, and ends the struct at 6,232 bytes.
    /// </summary>
    public fixed byte ByteBuffer[2048];
}
