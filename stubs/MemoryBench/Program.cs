// Stand-in for MemoryBench.exe, the memory benchmark worker that MemoryBenchmark.2.cs starts from the
// "MemoryBench.7z" archive (%TEMP%\LANDARA\MemoryBench\MemoryBench.exe). It reads its settings from
// CounterDeltaReporter's channel, index 0 (map "CounterMap0", event "CounterMutex0"; request RegisterBlock7, Word7 the
// benchmark type: 0 read, 1 write, 2 combined), sets the named event "Global\LANDARA_MEMORY" when the measured run
// starts and again when it ends, writes the score in MB/s hundredths (MetricSnapshot Value3), the hash length
// (Value4) and the hash (Data), and exits with code 587, which the host takes as a finished run.
using System;
using System.Diagnostics;
using System.Threading;

internal static class Program
{
    private const int BufferWords = 8 * 131072;
    private const int RunMilliseconds = 3000;

    private static unsafe int Main(string[] args)
    {
        const int index = 0;
        using (var barrier = new EventWaitHandle(false, EventResetMode.AutoReset, "Global\\LANDARA_MEMORY"))
        using (var channel = new WorkerChannel<RegisterBlock7, MetricSnapshot>(string.Format("CounterMap{0}", index), string.Format("CounterMutex{0}", index)))
        {
            channel.ReadRequest(out var settings);
            var type = settings.Word7;
            var source = new ulong[BufferWords];
            var target = new ulong[BufferWords];
            for (var i = 0; i < source.Length; i++)
            {
                source[i] = (ulong)i * 0x9E3779B97F4A7C15UL;
            }

            barrier.Set();
            long bytes = 0;
            ulong checksum = 0;
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < RunMilliseconds)
            {
                for (var i = 0; i < BufferWords; i++)
                {
                    if (type == 0)
                    {
                        checksum += source[i];
                    }
                    else if (type == 1)
                    {
                        target[i] = (ulong)i;
                    }
                    else
                    {
                        target[i] = source[i];
                    }
                }

                bytes += BufferWords * 8L * (type == 2 ? 2 : 1);
            }

            var seconds = watch.Elapsed.TotalSeconds;
            barrier.Set();
            if (type == 2 && target[BufferWords - 1] != source[BufferWords - 1])
            {
                return 1;
            }

            var response = new MetricSnapshot();
            response.Value3 = (ulong)(bytes / 1e6 / seconds * 100);
            response.Value4 = Work.CopyAscii(Work.Hash("MemoryBench:" + type + ":" + response.Value3 + ":" + checksum), response.Data, 2048);
            channel.WriteResponse(ref response);
        }

        return 587;
    }
}
