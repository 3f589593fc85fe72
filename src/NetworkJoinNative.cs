/*
 * P/Invoke declarations for the Windows domain-join query, the buffer release it needs, and the
 * join states it reports.
 */
using System.Runtime.InteropServices;

internal sealed class NetworkJoinNative
{
    /// <summary>
    /// The returned name buffer is allocated by the system and must be passed to NetApiBufferFree.
    /// </summary>
    [DllImport("Netapi32.dll", EntryPoint = "NetGetJoinInformation", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern int NetGetJoinInformation(string server, out nint nameBuffer, out NetJoinStatus status);

    [DllImport("Netapi32.dll", EntryPoint = "NetApiBufferFree")]
    public static extern int NetApiBufferFree(nint buffer);

    public enum NetJoinStatus : int
    {
        NetSetupUnknownStatus = 0,
        NetSetupUnjoined = 1,
        NetSetupWorkgroupName = 2,
        NetSetupDomainName = 3,
    }
}
