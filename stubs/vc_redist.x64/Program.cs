// Stand-in for vc_redist.x64.exe, the C++ runtime installer that GpuUnreal.2.cs extracts beside the GPU "Unreal"
// worker (%TEMP%\LANDARA\Test) and runs with "/Q /Passive /Promptrestart" before that worker can start. The worker
// stand-in (stubs/Unreal3) needs no such runtime, so there is nothing to install: it ends at once with success.
internal static class Program
{
    private static int Main(string[] args)
    {
        return 0;
    }
}
