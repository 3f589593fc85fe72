/*
 * Holds an empty ITestConfig class, an empty EventArgs subclass and a sensor-location struct laid
 * out for interop.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

public class Placeholder : ITestConfig
{
    public Placeholder()
    {
    }
}

public struct NativeSensorInfo
{
    public ReadingLocationEnum Group;
    public int GroupIndex;
    public int Group2Index;

    /// <summary>
    /// Marshalled inline as exactly 128 bytes. GetName stops at the first zero byte, or uses all
    /// 128 bytes if there is none.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] nameBytes;

    public string GetName() =>
        System.Text.Encoding.ASCII.GetString(nameBytes.TakeWhile(a => (a != 0)).ToArray());
}

public sealed class EmptyEventArgs3 : EventArgs
{
    public EmptyEventArgs3()
    {
    }
}
