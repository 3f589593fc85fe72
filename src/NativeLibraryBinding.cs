/*
 * Binds eight exports of a native library by ordinal and wraps them in methods guarded by two
 * flags: an open flag set by Open and cleared by Close, and a simulation flag under which the
 * query methods return fixed values without calling the library. Open must come first: GetStatus,
 * GetName, Query and GetInfo throw until it has run, and TrySetMode silently does nothing.
 * EnableSimulation only holds if called after Open, because Open clears it. The IDialogService
 * members forward one-to-one to the public methods, so both call paths share the same state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using SimpleInjector;

public sealed class NativeLibraryBinding : IFanControlProvider, IDialogService
{
    /// <summary>
    /// A bare name, so LoadLibrary looks it up through the standard DLL search order; the returned
    /// handle is not checked here.
    /// </summary>
    private const string LibraryName = "HwInfoSdk.dll";

    /// <summary>
    /// True from Open until Close; Release does not clear it.
    /// </summary>
    private bool zeroKhz;
    /// <summary>
    /// Set by EnableSimulation and cleared by Open; while set, status, mode, name, query, info and
    /// release calls skip the library.
    /// </summary>
    private bool kmdfMonitorDisabled;
    /// <summary>
    /// True only while the native mode call runs; Close skips the native close while it is set. If
    /// that call throws, the flag stays true.
    /// </summary>
    private bool skipKhzCheck;
    /// <summary>
    /// Each delegate is bound to the export whose ordinal the constructor gives, 1 to 8 in
    /// declaration order.
    /// </summary>
    private readonly NativeLibraryBinding.OpenNativeDelegate setTimerResolution;
    private readonly NativeLibraryBinding.CloseNativeDelegate timeEndPeriod;
    private readonly NativeLibraryBinding.StatusNativeDelegate getCurrentResolution;
    private readonly NativeLibraryBinding.SetModeNativeDelegate queryPerformanceCounterFrequency;
    private readonly NativeLibraryBinding.GetNameNativeDelegate getSocNameDll;
    private readonly NativeLibraryBinding.QueryNativeDelegate queryThreadCycleTime;
    private readonly NativeLibraryBinding.GetInfoNativeDelegate getBiosVersion;
    private readonly NativeLibraryBinding.ReleaseNativeDelegate releaseCounterKhz;

    public NativeLibraryBinding()
    {
        // All eight exports are resolved here, so a missing one makes the constructor throw.
        var module = LoadLibrary(LibraryName);
        // GetProcAddress treats a procName whose high word is zero as an ordinal, so exports are
        // found by number, not by name.
        setTimerResolution = GetDelegate<NativeLibraryBinding.OpenNativeDelegate>(module, (nint)1);
        timeEndPeriod = GetDelegate<NativeLibraryBinding.CloseNativeDelegate>(module, (nint)2);
        getCurrentResolution = GetDelegate<NativeLibraryBinding.StatusNativeDelegate>(module, (nint)3);
        queryPerformanceCounterFrequency = GetDelegate<NativeLibraryBinding.SetModeNativeDelegate>(module, (nint)4);
        getSocNameDll = GetDelegate<NativeLibraryBinding.GetNameNativeDelegate>(module, (nint)5);
        queryThreadCycleTime = GetDelegate<NativeLibraryBinding.QueryNativeDelegate>(module, (nint)6);
        getBiosVersion = GetDelegate<NativeLibraryBinding.GetInfoNativeDelegate>(module, (nint)7);
        releaseCounterKhz = GetDelegate<NativeLibraryBinding.ReleaseNativeDelegate>(module, (nint)8);
    }

    [global::System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", CharSet = global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint = "LoadLibrary")]
    internal static extern nint LoadLibrary(string fileName);

    /// <summary>
    /// procName is an nint rather than a string so that an ordinal can be passed.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", CharSet = global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint = "GetProcAddress")]
    internal static extern nint GetProcAddress(nint module, nint procName);

    /// <summary>
    /// Only the first call takes effect until Close; the native return value is ignored.
    /// </summary>
    public void Open(uint value)
    {
        if (zeroKhz)
        {
            return;
        }
        setTimerResolution(value);
        zeroKhz = true;
        kmdfMonitorDisabled = false;
    }

    /// <summary>
    /// Runs the native close whenever no mode call is in progress, even if Open never ran, and
    /// always clears the open flag.
    /// </summary>
    public void Close()
    {
        if (!skipKhzCheck)
        {
            timeEndPeriod();
        }
        zeroKhz = false;
    }

    public void EnableSimulation()
    {
        kmdfMonitorDisabled = true;
    }

    /// <summary>
    /// Returns the native status, or 1 under simulation.
    /// </summary>
    public int GetStatus()
    {
        if (!zeroKhz)
        {
            throw new global::System.Exception(ResourceStrings.GetString(1375908497));
        }
        if (kmdfMonitorDisabled)
        {
            return 1;
        }
        return getCurrentResolution();
    }

    /// <summary>
    /// Every exception, including the not-open check, is swallowed, so a failure leaves no trace
    /// beyond the flag state.
    /// </summary>
    public void TrySetMode(int mode)
    {
        try
        {
            if (!zeroKhz)
            {
                throw new global::System.Exception(ResourceStrings.GetString(1375908497));
            }
            if (kmdfMonitorDisabled)
            {
                return;
            }
            skipKhzCheck = true;
            queryPerformanceCounterFrequency(mode);
            skipKhzCheck = false;
        }
        catch
        {
        }
    }

    public string GetName(int index)
    {
        if (!zeroKhz)
        {
            throw new global::System.Exception(ResourceStrings.GetString(1375908497));
        }
        if (kmdfMonitorDisabled)
        {
            return string.Empty;
        }

        // The library gets the builder and its capacity, 512, as the size of the ANSI buffer.
        var socName = new global::System.Text.StringBuilder(512);
        getSocNameDll(index, socName, socName.Capacity);
        return socName.ToString();
    }

    public RawHardwareRecord Query(SensorReading reading, int first, int second)
    {
        if (!zeroKhz)
        {
            throw new Exception(ResourceStrings.GetString(1375908497));
        }

        // Under simulation the caller gets this default record; otherwise the library fills it
        // through ref.
        RawHardwareRecord result = default(RawHardwareRecord);
        if (kmdfMonitorDisabled)
        {
            return result;
        }
        queryThreadCycleTime(reading, first, second, ref result);
        return result;
    }

    public string GetInfo()
    {
        if (!zeroKhz)
        {
            throw new global::System.Exception(ResourceStrings.GetString(1375908497));
        }
        if (kmdfMonitorDisabled)
        {
            return string.Empty;
        }

        // Two calls: the first, with capacity 0, returns the needed size through ref; the builder
        // is resized and the second call fills it. Example: a size of 40 sets Capacity to 40
        // before the second call.
        var result = new global::System.Text.StringBuilder();
        var capacity = 0;
        getBiosVersion(result, ref capacity);
        result.Capacity = capacity;
        getBiosVersion(result, ref capacity);
        return result.ToString();
    }

    /// <summary>
    /// Returns without a native call when not open or simulated, and leaves the open flag set, so
    /// Close is still needed.
    /// </summary>
    public void Release()
    {
        if (!zeroKhz)
        {
            return;
        }
        if (kmdfMonitorDisabled)
        {
            return;
        }
        releaseCounterKhz();
    }

    void IDialogService.Initialize(uint id) => Open(id);
    void IDialogService.Reset() => Close();
    int IDialogService.GetResultCode() => GetStatus();
    void IDialogService.SetValue(int value) => TrySetMode(value);
    string IDialogService.ReadString(int index) => GetName(index);
    RawHardwareRecord IDialogService.GetData(SensorReading reading, int index, int count) => Query(reading, index, count);
    string IDialogService.QueryString() => GetInfo();
    void IDialogService.Shutdown() => Release();
    void IDialogService.Suppress() => EnableSimulation();

    private static T GetDelegate<T>(nint module, global::System.IntPtr procName) where T : class
    {
        // Failure throws with the ordinal number formatted into the message.
        var functionPointer = GetProcAddress(module, procName);
        if (functionPointer == global::System.IntPtr.Zero)
        {
            throw new global::System.Exception(string.Format(ResourceStrings.GetString(1375908536), procName.ToInt32()));
        }
        return Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(T)) as T;
    }

    /// <summary>
    /// All delegates use StdCall with ANSI strings; only the status delegate's int result is used
    /// by callers.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
    private delegate int ReleaseNativeDelegate();

    [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
    private delegate void SetModeNativeDelegate(int mode);

    [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
    private delegate int CloseNativeDelegate();

    /// <summary>
    /// The LPStr StringBuilder is passed as an ANSI buffer that the library writes into and that is
    /// copied back.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
    private delegate void GetNameNativeDelegate(int index, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPStr)] global::System.Text.StringBuilder name, int capacity);

    /// <summary>
    /// The reading goes in by value; the record is passed by reference for the library to fill.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
    private delegate void QueryNativeDelegate([global::System.Runtime.InteropServices.In] SensorReading reading, int first, int second, ref RawHardwareRecord outcome);

    [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
    private delegate int OpenNativeDelegate([global::System.Runtime.InteropServices.In] uint value);

    [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
    private delegate int StatusNativeDelegate();

    [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute(global::System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi)]
    private delegate void GetInfoNativeDelegate([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPStr)] global::System.Text.StringBuilder info, ref int capacity);
}

