/*
 * Declares the Windows Netapi32 calls that report whether a machine is joined to a workgroup or a
 * domain, and that free the name buffer the join query hands back.
 */
using System;
using System.Runtime.InteropServices;

internal sealed class NetworkJoinNative
{
    [DllImport("Netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern int NetGetJoinInformation(
        string server,
        out IntPtr domain,
        out NetJoinStatus status);

    public enum NetJoinStatus
    {
        NetSetupUnknownStatus = 0,
        NetSetupUnjoined,
        NetSetupWorkgroupName,
        NetSetupDomainName
    }

    [DllImport("Netapi32.dll")]
    public static extern int NetApiBufferFree(IntPtr buffer);
}
