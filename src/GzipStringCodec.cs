/*
 * Converts text to and from a compact transport string: UTF-8 bytes, gzip-compressed, then
 * Base64-encoded, and the same chain in reverse. Decompress accepts only strings produced by that
 * same chain.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

public static class GzipStringCodec
{
    public static string Compress(string text)
    {
        var bytes = Encoding.UTF8.GetBytes(text);
        using (var memoryStream = new MemoryStream(bytes))
        {
            using (var memoryStream2 = new MemoryStream())
            {
                // The gzip stream must be disposed before ToArray is called, because disposing
                // flushes the final block and trailer; reading inside this using would give
                // incomplete data.
                using (var gzipStream = new GZipStream(memoryStream2, CompressionMode.Compress))
                {
                    memoryStream.CopyTo(gzipStream);
                }
                return Convert.ToBase64String(memoryStream2.ToArray());
            }
        }
    }
    
    public static string Decompress(string text)
    {
        // Invalid Base64 throws a FormatException here, and valid Base64 that is not gzip data
        // fails when the gzip stream is read.
        var array = Convert.FromBase64String(text);
        using (var memoryStream = new MemoryStream(array))
        {
            using (var gzipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
            {
                using (var memoryStream2 = new MemoryStream())
                {
                    gzipStream.CopyTo(memoryStream2);
                    var arr = memoryStream2.ToArray();
                    var result = Encoding.UTF8.GetString(arr);
                    return result;
                }
            }
        }
    }
}
