/*
 * Compresses a string to Base64-encoded GZip data and reverses it. Text is encoded as UTF-8 before
 * compression and decoded as UTF-8 after decompression, so a round trip returns the original
 * string.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

public static class GzipHelper
{
    /// <summary>
    /// Zip the string
    /// </summary>
    public static string Compress(string input)
    {
        var inputBytes = Encoding.UTF8.GetBytes(input);
        using (var inputStream = new MemoryStream(inputBytes))
        {
            using (var outputStream = new MemoryStream())
            {
                using (var zipStream = new GZipStream(outputStream, CompressionMode.Compress))
                {
                    inputStream.CopyTo(zipStream);
                }

                // The GZip stream must be disposed before the buffer is read, because disposal
                // writes the final block and trailer; ToArray still works on the closed
                // MemoryStream.
                return Convert.ToBase64String(outputStream.ToArray());
            }
        }
    }

    /// <summary>
    /// Unzip the string
    /// </summary>
    public static string Decompress(string input)
    {
        // The input must be valid Base64 of GZip data, or this call or the decompression throws.
        var compressedBytes = Convert.FromBase64String(input);
        using (var inputStream = new MemoryStream(compressedBytes))
        using (var zipStream = new GZipStream(inputStream, CompressionMode.Decompress))
        using (var outputStream = new MemoryStream())
        {
            zipStream.CopyTo(outputStream);
            var outputBytes = outputStream.ToArray();
            var decompressed = Encoding.UTF8.GetString(outputBytes);
            return decompressed;
        }
    }
}
