/*
 * Asks Windows for the machine's network join state through NetGetJoinInformation and frees the
 * returned buffer with NetApiBufferFree. IsDomainJoined returns true only for the domain-name
 * status and throws when the call fails. GetDomainName returns the buffer's string without
 * checking the status.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

public static class DomainHelper
{
    public static bool IsDomainJoined()
    {
        var status = NetworkJoinNative.NetJoinStatus.NetSetupUnknownStatus;
        var buffer = IntPtr.Zero;
        var result = NetworkJoinNative.NetGetJoinInformation(null, out buffer, out status);

        // The buffer is freed before the result is checked, so it is released on both the success
        // path and the failure path.
        if (buffer != IntPtr.Zero)
            NetworkJoinNative.NetApiBufferFree(buffer);

        if (result == 0)
            return status == NetworkJoinNative.NetJoinStatus.NetSetupDomainName;

        // Any nonzero result ends here. The inner Win32Exception is built from the last Win32
        // error code.
        throw new Exception(StringResolver.ResolveString(-406591609), new Win32Exception());
    }

    public static string GetDomainName()
    {
        var status = NetworkJoinNative.NetJoinStatus.NetSetupUnknownStatus;
        var buffer = IntPtr.Zero;
        // The result and the status are both ignored. Without a buffer the method returns an empty
        // string, and with one it returns whatever name the call wrote.
        NetworkJoinNative.NetGetJoinInformation(null, out buffer, out status);

        if (buffer != IntPtr.Zero)
        {
            var domainName = Marshal.PtrToStringAuto(buffer);
            NetworkJoinNative.NetApiBufferFree(buffer);
            return domainName;
        }

        return string.Empty;
    }
}
