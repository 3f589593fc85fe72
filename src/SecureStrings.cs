using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;
using System.Text;

internal static class SecureStrings
{
    public static EncodedToken FromEncodedString(string text)
    {
        byte[] bytes = TextCodec.bxw(text);
        if (bytes == null)
        {
            return null;
        }
        return new EncodedToken()
        {
            bzv = new TokenPayload()
            {
                bvi = bytes,
                bvj = true,
                bvk = true
            }
        };
    }

    public static byte[] ProtectString(string text)
    {
        if (text == null)
        {
            return null;
        }
        if (text.Length == 0)
        {
            return new byte[0];
        }
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        byte[] result = BlockTransform.TransformBlocks(bytes, ValueSources.GetKeySource(), GetIndexTable);
        Array.Clear(bytes, 0, bytes.Length);
        return result;
    }

    /// <summary>
    /// Clears the managed string by overwriting it with zeros.
    /// Interned strings are left untouched.
    /// </summary>
    public static void ZeroStringContents(string text)
    {
        if (string.IsInterned(text) != null)
        {
            return;
        }
        int offset;
        IntPtr pointer;
        int i;
        int byteCount;
        bool is32Bit;
        int wordCount;
        GCHandle handle = default;
        try
        {
            // Prevent the garbage collector from moving the variable while clearing it.
            handle = GCHandle.Alloc(text, GCHandleType.Pinned);
            // Get the pointer to the underlying array of chars.
            pointer = handle.AddrOfPinnedObject();
            is32Bit = IntPtr.Size == 4; // Uses pointerSize to decide if the underlying memory is 32-bit or 64-bit aligned.
                                        // In .NET strings are UTF-16 char sequences so we must clear twice as many bytes as chars.
            byteCount = text.Length * 2;
            offset = 0;
            // Clear as much data as possible using the full width of the underlying pointer size.
            wordCount = byteCount / IntPtr.Size;
            for (i = 0; i < wordCount; i++)
            {
                if (is32Bit)
                {
                    Marshal.WriteInt32(pointer, offset, 0);
                }
                else
                {
                    Marshal.WriteInt64(pointer, offset, 0L);
                }
                offset = offset + IntPtr.Size;
            }
            // If the length is not exactly divisible by the pointer size then we may have bytes left.
            for (; offset < byteCount; offset = offset + 2)
            {
                Marshal.WriteInt16(pointer, offset, (short)0);
            }
            handle.Free();
        }
        catch (Exception)
        {
            if (handle.IsAllocated)
            {
                handle.Free();
            }
        }
    }

    private static byte[] GetIndexTable()
    {
        return (byte[])ResourceLoader.GetStore().bgh(ResourceLoader.GetResourceStream(), "", null);
    }
}
