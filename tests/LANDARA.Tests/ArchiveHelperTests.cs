/*
 * Checks ArchiveHelper.ExtractZip on archives built in memory, and checks that the program's
 * prerequisite step puts each worker executable where its model starts it. Each extraction test
 * uses a fresh random folder under the temp directory, so runs do not see each other's files; the
 * folders are left in place afterwards. The last test reaches the private
 * Program.InstallPrerequisites by reflection, waits on the tasks it returns, then looks for every
 * expected file under the temp directory.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

public class ArchiveHelperTests
{
    /// <summary>
    /// Builds a zip in memory with one entry per name, each holding its own name as text, so a test
    /// can compare a written file's content with the entry it came from. The archive is opened with
    /// leaveOpen true and disposed before ToArray, because the zip's central directory is only
    /// written on dispose.
    /// </summary>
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

        // An entry named "../escaped.txt" would resolve into the target's parent folder; the call
        // must throw InvalidDataException and leave no file there.
        Assert.Throws<InvalidDataException>(() => ArchiveHelper.ExtractZip(Zip("../escaped.txt"), target));
        Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(target), "escaped.txt")));
    }

    [Fact]
    public void ExtractZip_WritesAnEntryInAFolderTheArchiveDoesNotList()
    {
        var target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(target);

        // The archive has no entry for the "logs" folder itself, so extraction has to create that
        // folder before writing the file.
        ArchiveHelper.ExtractZip(Zip("logs/report.txt"), target);
        Assert.Equal("logs/report.txt", File.ReadAllText(Path.Combine(target, "logs", "report.txt")));
    }

    [Fact]
    public void InstallPrerequisites_ExtractsEveryWorkerWhereItsModelStartsIt()
    {
        // Reading ProgramHome.Directory_ runs ProgramHome's static initialization before the
        // install step; the value itself is discarded.
        var _ = ProgramHome.Directory_;
        // Program.Main's own step, private to the program's start class.
        var install = typeof(CommandLineHandler).Assembly.GetType("Program").GetMethod("InstallPrerequisites", BindingFlags.NonPublic | BindingFlags.Static);
        var tasks = (List<Task>)install.Invoke(null, null);
        // WaitAll throws if any task faults, so a failing extraction surfaces here; the assertion
        // below then also requires that none was cancelled.
        Task.WaitAll(tasks.ToArray());

        Assert.All(tasks, task => Assert.Equal(TaskStatus.RanToCompletion, task.Status));
        var temp = Path.GetTempPath();
        // One linpack_xeon64.exe is expected in each of the four version folders.
        var linpack = new[] { "AMD64", "v2012", "v2019", "v2021" }.Select(version => Path.Combine(temp, "LANDARA", "Linpack", version, "linpack_xeon64.exe"));
        // Windows starts the workers named without ".exe" under that name with ".exe".
        Assert.All(linpack.Concat(new[]
        {
            Path.Combine(temp, "LANDARA", "Results", "LANDARA-CLI.exe"),
            Path.Combine(temp, "LANDARA", "memtest", "LandaraMem.exe"),
            Path.Combine(temp, Constants.AppNameUnderline, Constants.Vram_x64, Constants.Vram_LandaraVram + ".exe"),
            Path.Combine(temp, "LANDARA", "Test", "3D.exe"),
            Path.Combine(temp, "-406586121", "-406586117", "-406586355.exe"),
            Path.Combine(temp, "LANDARA", "MemoryBench", "MemoryBench.exe"),
        }), worker => Assert.True(File.Exists(worker), worker));
    }
}
