// Stand-in for the code-virtualisation runtime (see ResourceLoader.cs), in the form LicenseInfo calls it: it runs
// nothing, Execute does nothing and Invoke returns the default value of the calling method's return type.
using System.IO;
using System.Runtime.CompilerServices;

internal static class ResourceProvider
{
    private static readonly VirtualMethodWrapper Wrapper = new VirtualMethodWrapper();

    public static Stream GetResourceStream()
    {
        return Stream.Null;
    }

    public static VirtualMethodWrapper GetWrapper()
    {
        return Wrapper;
    }
}

internal sealed class VirtualMethodWrapper
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Invoke(Stream stream, string key, object[] args)
    {
        return VirtualMethodStore.DefaultOfCaller();
    }

    public void Execute(Stream stream, string key, object[] args)
    {
    }
}
