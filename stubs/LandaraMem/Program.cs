// Stand-in for LandaraMem.exe, the memory test worker that the Memory model (in CpuLinpack.2.cs) starts from the
// "LandaraMem" archive (%TEMP%\<AppId>\memtest\LandaraMem.exe). It talks through CounterDeltaReporter's channel,
// index 0: map "CounterMap0", event "CounterMutex0"; request RegisterBlock7 (Word3 threads, Word5 MiB per thread),
// response MetricSnapshot (Value0 pass cycle, Value1 errors so far, Value2 MiB in use, Value4 hash length, Data
// the hash). Each thread writes a pattern over its buffer and reads it back; each word that differs is an error.
using System;
using System.Linq;
using System.Threading;

internal static class Program
{
    private static unsafe int Main(string[] args)
    {
        const int index = 0;
        using (var channel = new WorkerChannel<RegisterBlock7, MetricSnapshot>(string.Format("CounterMap{0}", index), string.Format("CounterMutex{0}", index)))
        {
            channel.ReadRequest(out var settings);
            var threadCount = (int)Math.Max(1, settings.Word3);
            var mib = (int)Math.Max(1, settings.Word5);
            long errors = 0;
            var passes = new long[threadCount];
            Work.StartThreads(threadCount, thread =>
            {
                var buffer = new ulong[mib * 131072L];
                for (ulong pass = 1; ; pass++)
                {
                    var seed = pass * 0x9E3779B97F4A7C15UL + (ulong)thread;
                    for (long i = 0; i < buffer.LongLength; i++)
                    {
                        buffer[i] = seed ^ (ulong)i;
                    }

                    if (Work.Faulty(pass))
                    {
                        buffer[0] ^= 1;
                    }

                    for (long i = 0; i < buffer.LongLength; i++)
                    {
                        if (buffer[i] != (seed ^ (ulong)i))
                        {
                            Interlocked.Increment(ref errors);
                        }
                    }

                    Interlocked.Increment(ref passes[thread]);
                }
            });

            var response = new MetricSnapshot();
            while (!channel.WaitForStop(1000))
            {
                response.Value0 = (ulong)passes.Min();
                response.Value1 = (ulong)Interlocked.Read(ref errors);
                response.Value2 = (ulong)(threadCount * mib);
                if (response.Value4 == 0 && response.Value0 > 0)
                {
                    response.Value4 = Work.CopyAscii(Work.Hash(threadCount + "x" + mib + "MiB:" + response.Value1), response.Data, 2048);
                }

                channel.WriteResponse(ref response);
            }
        }

        return 0;
    }
}
