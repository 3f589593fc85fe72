/*
 * Record laid out for marshalling, with a fixed 32-byte name buffer. ReadAsciiString stops at the
 * first zero byte, or reads all 32 bytes if none is zero.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

public struct RawHardwareRecord
{
    public bool isPresent;
    public double measurement;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] nameBytes;
    public TestContextBundle details;

    public string ReadAsciiString()
    {
        return Encoding.ASCII.GetString(nameBytes.TakeWhile(b => b != 0).ToArray());
    }
}
