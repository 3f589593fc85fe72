using System.IO;
using System.IO.Compression;
using Xunit;

public class ArchiveHelperTests
{
    private static byte[] Zip(params string[] entries)
    {
        using var stream = new MemoryStream();
        using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
        {
            foreach (var name in entries)
            {
                using var writer = new StreamWriter(archive.CreateEntry(name).Open());
                writer.Write(name);
            }
        }
        return stream.ToArray();
    }

    [Fact]
    public void ExtractZip_WritesEntriesAndRefusesOnesOutsideTheTarget()
    {
        var target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(target);

        ArchiveHelper.ExtractZip(Zip("report.txt"), target);
        Assert.Equal("report.txt", File.ReadAllText(Path.Combine(target, "report.txt")));

        Assert.Throws<InvalidDataException>(() => ArchiveHelper.ExtractZip(Zip("../escaped.txt"), target));
        Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(target), "escaped.txt")));
    }
}
