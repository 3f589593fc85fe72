// Stand-in for LANDARA.FileUpdater.exe, the updater that UpdateViewModel (src/UpdateViewModel.cs) extracts from its
// embedded zip "-406667680" (the resolver's text of its hidden name) to %TEMP%\LANDARA\ExtractedFiles and starts with
// two arguments, the program's path and the downloaded release archive, just before the program exits. It waits
// until the program can be replaced, unpacks the archive over the program's folder and starts the program again.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: LANDARA.FileUpdater <program> <archive>");
            return 2;
        }

        var program = Path.GetFullPath(args[0]);
        var folder = Path.GetDirectoryName(program);
        for (var tries = 0; !CanReplace(program); tries++)
        {
            if (tries == 300)
            {
                return 1;
            }

            Thread.Sleep(100);
        }

        using (var archive = ZipFile.OpenRead(args[1]))
        {
            foreach (var entry in archive.Entries)
            {
                var target = Path.Combine(folder, entry.FullName);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                if (entry.Name.Length > 0)
                {
                    entry.ExtractToFile(target, true);
                }
            }
        }

        Process.Start(program);
        return 0;
    }

    private static bool CanReplace(string path)
    {
        try
        {
            using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                return true;
            }
        }
        catch (IOException)
        {
            return false;
        }
    }
}
