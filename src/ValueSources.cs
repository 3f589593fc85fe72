/*
 * Each method reads one object by calling bgh on the store from ResourceLoader with the resource
 * stream, an empty name and null, then casts the result. The arguments are identical in all three,
 * so what each returns depends only on the store, and a result of the wrong type throws
 * InvalidCastException.
 */
using System.Resources;
using System.Security.Cryptography;

internal static class ValueSources
{
    public static long FirstLongSource()
    {
        return (long)ResourceLoader.GetStore().bgh(ResourceLoader.GetResourceStream(), "", null);
    }

    public static long SecondLongSource()
    {
        return (long)ResourceLoader.GetStore().bgh(ResourceLoader.GetResourceStream(), "", null);
    }

    public static CipherStateBlock GetKeySource()
    {
        return (CipherStateBlock)ResourceLoader.GetStore().bgh(ResourceLoader.GetResourceStream(), "", null);
    }
}
