/*
 * Queries Windows NetGetJoinInformation for the local machine, passing null as the server name.
 * IsDomainJoined reports whether the join status is a domain and throws on a non-zero result.
 * GetDomainName returns the name string, or empty when no buffer came back.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

public static class NetworkDomainHelper
{
    public static bool IsDomainJoined()
    {
        var status = NetworkJoinNative.NetJoinStatus.NetSetupUnknownStatus;
        var buffer = IntPtr.Zero;
        var result = NetworkJoinNative.NetGetJoinInformation(null, out buffer, out status);

        if (buffer != IntPtr.Zero)
        {
            NetworkJoinNative.NetApiBufferFree(buffer);
        }

        if (result == 0)
        {
            return status == NetworkJoinNative.NetJoinStatus.NetSetupDomainName;
        }

        throw new Exception(ResourceStrings.GetString(1375897898), new Win32Exception());
    }

    public static string GetDomainName()
    {
        var status = NetworkJoinNative.NetJoinStatus.NetSetupUnknownStatus;
        var buffer = IntPtr.Zero;
        NetworkJoinNative.NetGetJoinInformation(null, out buffer, out status);

        if (buffer != IntPtr.Zero)
        {
            // The string is copied out before NetApiBufferFree releases the buffer; reading it
            // afterwards would touch freed memory.
            var name = Marshal.PtrToStringAuto(buffer);
            NetworkJoinNative.NetApiBufferFree(buffer);

            return name;
        }

        return string.Empty;
    }
}
