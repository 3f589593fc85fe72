/// <summary>
/// Holder of the system information SDK that the clock readings go through.
/// </summary>
internal static class fh
{
    public static CPUIDSDK anm
    {
        get { return LANDARA.Program.pSDK; }
    }
}
