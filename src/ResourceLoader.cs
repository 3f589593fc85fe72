// Stand-in for the code-virtualisation runtime of the obfuscator the program was built with, which is not in the
// repository. It runs no virtualised code: an action does nothing and a function returns the default value of the
// calling method's return type (found on the stack, so the caller must not be inlined: Debug builds). Licence
// state read through it is therefore always "not licensed".
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static class ResourceLoader
{
    private static readonly VirtualMethodStore Store = new VirtualMethodStore();

    public static Stream GetResourceStream()
    {
        return Stream.Null;
    }

    public static VirtualMethodStore GetStore()
    {
        return Store;
    }
}

internal sealed class VirtualMethodStore
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object InvokeFunction(Stream stream, string key, object[] args)
    {
        return DefaultOfCaller();
    }

    public void InvokeAction(Stream stream, string key, object[] args)
    {
    }

    public void Apply(Stream stream, string key, object[] args)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public object bgh(Stream stream, string key, object[] args)
    {
        return DefaultOfCaller();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DefaultOfCaller()
    {
        Type type = (new StackFrame(2).GetMethod() as MethodInfo)?.ReturnType;
        return type != null && type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
    }
}
