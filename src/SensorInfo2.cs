/*
 * Sequential-layout sensor record for native interop, with two location enums, an index and two
 * fixed 128-byte name buffers. Each buffer is read back as ASCII text up to its first zero byte.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

[StructLayout(LayoutKind.Sequential)]
public struct SensorInfo2
{
    public SensorLocationEnum Group;
    public SensorLocationEnum SubGroup;
    public int SensorIndex;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] FirstNameBytes;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] SecondNameBytes;
    public string GetName() 
    {
        // A buffer with no zero byte yields all 128 bytes as text.
        var text = Encoding.ASCII.GetString(FirstNameBytes.TakeWhile(a => a != 0).ToArray());
        return text;
    }
        
    public string GetSecondString()
    {
        var text = Encoding.ASCII.GetString(SecondNameBytes.TakeWhile(a => a != 0).ToArray());
        return text;
    }
};
