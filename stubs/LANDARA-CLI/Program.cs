// Stand-in for LANDARA-CLI.exe, the CPU stress worker that CpuLandara.2.cs starts from the "LANDARA_CLI" archive
// (%TEMP%\LANDARA\Results\LANDARA-CLI.exe "*FORCED*_AS_SOLRONOR"). It talks through ThreadCountGraphViewModel's
// channel, index 0, named by the same format call as the host: request LandaraRunOptions, response
// MemoryBenchmarkBuffer (FirstValue MiB in use, SecondValue cycle, ThirdValue iterations, LargeBlockField the error
// count of each thread, FifthValue the hash length, SmallBlockField the hash). It reads the request as
// CpuLandara.BuildArgs writes it: Value2 busy threads, each over a data set of Value4's size (Small, Medium, Large =
// 1, 8, 64 MiB), repeat a fixed workload, spread each result over their data set and count a result that differs
// from their first as an error; in Extreme mode (Value1 = 1) they also read their data set back and count a changed
// value as an error. It runs until the host sets the channel event.
using System;
using System.Threading;

internal static class Program
{
    private const int KernelLength = 200000;
    private static readonly ulong[] DataSetMiB = { 1, 8, 64 };

    private static unsafe int Main(string[] args)
    {
        const int index = 0;
        using (var channel = new WorkerChannel<LandaraRunOptions, MemoryBenchmarkBuffer>(
            string.Format(StringResolver.ResolveString(-406599024), index),
            string.Format(StringResolver.ResolveString(-406598998), index)))
        {
            channel.ReadRequest(out var options);
            var threadCount = (int)Math.Min(Math.Max(options.Value2, 1), 2048);
            var bufferMiB = DataSetMiB[Math.Min(options.Value4, 2)];
            var extreme = options.Value1 == 1;
            var errors = new long[threadCount];
            var references = new double[threadCount];
            long iterations = 0;
            Work.StartThreads(threadCount, thread =>
            {
                var buffer = new double[bufferMiB * 131072];
                references[thread] = Work.Kernel(thread, KernelLength);
                while (true)
                {
                    var value = Work.Kernel(thread, KernelLength);
                    for (var i = 0; i < buffer.Length; i++)
                    {
                        buffer[i] = value;
                    }

                    if (value != references[thread] || extreme && Array.Exists(buffer, v => v != value))
                    {
                        Interlocked.Increment(ref errors[thread]);
                    }

                    Interlocked.Increment(ref iterations);
                }
            });

            var response = new MemoryBenchmarkBuffer();
            while (!channel.WaitForStop(1000))
            {
                response.FirstValue = (ulong)threadCount * bufferMiB;
                response.SecondValue++;
                response.ThirdValue = (ulong)Interlocked.Read(ref iterations);
                var perThread = &response.LargeBlockField.Data;
                for (var i = 0; i < threadCount; i++)
                {
                    perThread[i] = (ulong)Interlocked.Read(ref errors[i]);
                }

                if (response.FifthValue == 0 && Array.TrueForAll(references, r => r != 0))
                {
                    response.FifthValue = Work.CopyAscii(Work.Hash(string.Join(";", references)), &response.SmallBlockField.Data, 2048);
                }

                channel.WriteResponse(ref response);
            }
        }

        return 0;
    }
}
