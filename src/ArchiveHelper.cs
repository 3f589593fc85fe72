/*
 * Unpacks zip and 7z archives held in memory into a target folder, and gzips text. Both extractors
 * resolve each entry path through GetPathInsideBase. That method throws InvalidDataException for
 * any entry that would land outside the folder, so extraction stops at the first such entry, after
 * the earlier entries are already written. The 7z path writes a file only when it is missing or
 * its CRC-32 differs from the entry's, so unchanged files are left untouched.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Force.Crc32;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;

public static class ArchiveHelper
{
    public static void ExtractZip(byte[] reportBytes, string reportLocationPath)
    {
        var zipStream = new MemoryStream(reportBytes);
        var archive = new ZipArchive(zipStream);

        foreach (var entry in archive.Entries)
        {
            var entryPath = GetPathInsideBase(reportLocationPath, entry.FullName);

            // Entries with an empty name and a trailing slash are folder records, and they only
            // create the folder. The path check above still runs for them.
            if (entry.Name == string.Empty && entry.FullName.EndsWith("/"))
            {
                Directory.CreateDirectory(entryPath);
                continue;
            }

            // A file entry may come before its folder record, or without one, so the parent folder
            // is created first. File.Create replaces any existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
            var fileToWrite = entry.Open();
            using (var stream = File.Create(entryPath))
            {
                fileToWrite.CopyTo(stream);
            }
        }
    }

    public static void ExtractSevenZipIfChanged(byte[] report, string reportLocationPath)
    {
        var zipStream = new MemoryStream(report);
        using var archive = SevenZipArchive.Open(zipStream);
        foreach (var entry in archive.Entries.Where(a => !a.IsDirectory))
        {
            var fileToWritePath = GetPathInsideBase(reportLocationPath, entry.Key);

            // The entry's stored CRC-32 is compared with one computed over the current file's
            // bytes, and a match skips the write.
            if (!File.Exists(fileToWritePath) || entry.Crc != Crc32Algorithm.Compute(File.ReadAllBytes(fileToWritePath)))
            {
                // WriteToDirectory rebuilds the entry's relative path under the base folder
                // itself. The earlier call only checks that path and names the file to compare.
                entry.WriteToDirectory(reportLocationPath, new ExtractionOptions()
                {
                    ExtractFullPath = true,
                    Overwrite = true
                });
            }
        }
    }

    private static string GetPathInsideBase(string basePath, string entryName)
    {
        // A null or empty base means the current folder. The trailing separator makes the prefix
        // test exact: base C:\out accepts C:\out\a.txt but not C:\out2\a.txt.
        var baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
        if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseFullPath += Path.DirectorySeparatorChar;
        }

        var entryFullPath = Path.GetFullPath(Path.Combine(basePath ?? string.Empty, entryName));
        // Example: base C:\out with entry ../x.txt resolves to C:\x.txt. That path lacks the
        // prefix C:\out\, so it throws. Case is ignored in the comparison.
        if (!entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidDataException("Archive entry is outside the target directory: " + entryName);
        }

        return entryFullPath;
    }

    public static byte[] CompressGzip(string stringToCompress)
    {
        using var msi = new MemoryStream();

        var bytes = Encoding.UTF8.GetBytes(stringToCompress);
        // The gzip stream is closed at the end of this block, so all compressed data and the
        // trailer reach msi before ToArray copies it.
        using (var gs = new SharpCompress.Compressors.Deflate.GZipStream(msi, SharpCompress.Compressors.CompressionMode.Compress))
        {
            gs.Write(bytes, 0, bytes.Length);
        }

        return msi.ToArray();
    }
}
