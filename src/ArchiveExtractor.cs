/*
 * Unpacks ZIP and 7z archives held in memory into a target directory, and gzips text. Both
 * extractors resolve each entry through GetEntryPath, which throws an IOException for any entry
 * whose path leads outside the target, such as ..\x. That stops extraction partway, before the
 * entry is written. ZIP extraction overwrites every file it writes. 7z extraction skips files
 * already on disk whose CRC32 matches the entry.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Force.Crc32;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;

public static class ArchiveExtractor
{
    public static void ExtractZipArchive(byte[] data, string targetDirectory)
    {
        var dataStream = new MemoryStream(data);
        var archive = new ZipArchive((Stream)dataStream);
        foreach (var entry in archive.Entries)
        {
            var entryPath = GetEntryPath(targetDirectory, entry.FullName);
            // An entry with an empty Name whose FullName ends in the resource-string suffix is
            // treated as a directory: it is only created, never opened.
            if (entry.Name == string.Empty && entry.FullName.EndsWith(ResourceStrings.GetString(1375900286)))
            {
                Directory.CreateDirectory(entryPath);
                continue;
            }
            // Parent folders are created first, because File.Create fails when the directory is
            // missing.
            Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
            var entryStream = entry.Open();
            using (var fileStream = File.Create(entryPath))
            {
                entryStream.CopyTo((Stream)fileStream);
            }
        }
    }

    public static void Extract7ZipArchive(byte[] data, string targetDirectory)
    {
        var dataStream = new MemoryStream(data);
        using (var archive = SevenZipArchive.Open((Stream)dataStream))
        {
            foreach (var entry in archive.Entries.Where(archiveEntry => !archiveEntry.IsDirectory))
            {
                var filePath = GetEntryPath(targetDirectory, entry.Key);

                // An existing file whose CRC32 equals the entry's stored CRC is left untouched, so
                // running again over the same target rewrites only changed or missing files.
                if (File.Exists(filePath) && entry.Crc == Crc32Algorithm.Compute(File.ReadAllBytes(filePath)))
                    continue;

                entry.WriteToDirectory(targetDirectory, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
            }
            return;
        }
    }

    private static string GetEntryPath(string targetDirectory, string entryName)
    {
        // An empty or null target means the current directory. The added trailing separator
        // matters, because without it C:\out would also accept C:\output\x. Example: target C:\out
        // and entry ..\a.txt resolve to C:\a.txt, which fails the prefix test and throws.
        var baseDirectory = Path.GetFullPath(string.IsNullOrEmpty(targetDirectory) ? "." : targetDirectory);
        if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            baseDirectory += Path.DirectorySeparatorChar;
        var fullPath = Path.GetFullPath(Path.Combine(baseDirectory, entryName));
        if (!fullPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
            throw new IOException("Archive entry is outside the target directory: " + entryName);
        return fullPath;
    }

    public static byte[] CompressToGZip(string text)
    {
        // The gzip stream is disposed before ToArray, so its buffered data and trailer have
        // reached output.
        using (var output = new MemoryStream())
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(text);
            using (var gzip = new SharpCompress.Compressors.Deflate.GZipStream((Stream)output, SharpCompress.Compressors.CompressionMode.Compress))
                gzip.Write(bytes, 0, bytes.Length);
            return output.ToArray();
        }
    }
}
