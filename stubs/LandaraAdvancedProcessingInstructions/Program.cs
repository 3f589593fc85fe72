// Stand-in for the CPU benchmark worker that CpuBenchmark.2.cs extracts from the archive "-406586181" as
// %TEMP%\-406586121\-406586117\-406586355.exe and starts with the argument "-406586247" (hidden names, as the resolver's
// text of their ids; the older version names it LandaraAdvancedProcessingInstructions.exe). It reads the run
// options from the CPU Landara channel (ThreadCountGraphViewModel, index 0, named by the same format call as the
// host; Value6 set to 1 asks for a single thread), sets the host's named event when the measured run starts and
// again when it ends, writes the score (MemoryBenchmarkBuffer FourthValue, workloads per second in hundredths), the
// hash length (FifthValue) and the hash (SmallBlockField), and exits with code 587, which the host takes as a finished run.
// Each thread checks every result of its workload against its first one; a differing result fails the run.
using System;
using System.Diagnostics;
using System.Threading;

internal static class Program
{
    private const int KernelLength = 100000;
    private const int RunMilliseconds = 5000;

    private static unsafe int Main(string[] args)
    {
        const int index = 0;
        using (var barrier = new EventWaitHandle(false, EventResetMode.AutoReset, StringResolver.ResolveString(-406586154)))
        using (var channel = new WorkerChannel<LandaraRunOptions, MemoryBenchmarkBuffer>(
            string.Format(StringResolver.ResolveString(-406599024), index),
            string.Format(StringResolver.ResolveString(-406598998), index)))
        {
            channel.ReadRequest(out var options);
            var threadCount = options.Value6 == 1 ? 1 : Environment.ProcessorCount;
            long workloads = 0, errors = 0;
            var reference = Work.Kernel(1, KernelLength);
            barrier.Set();
            var watch = Stopwatch.StartNew();
            var threads = Work.StartThreads(threadCount, thread =>
            {
                while (watch.ElapsedMilliseconds < RunMilliseconds)
                {
                    if (Work.Kernel(1, KernelLength) != reference)
                    {
                        Interlocked.Increment(ref errors);
                    }

                    Interlocked.Increment(ref workloads);
                }
            });
            foreach (var thread in threads)
            {
                thread.Join();
            }

            var seconds = watch.Elapsed.TotalSeconds;
            barrier.Set();
            if (errors != 0)
            {
                return 1;
            }

            var response = new MemoryBenchmarkBuffer();
            response.FirstValue = (ulong)threadCount;
            response.FourthValue = (ulong)(workloads / seconds * 100);
            response.FifthValue = Work.CopyAscii(Work.Hash("CpuBenchmark:" + threadCount + ":" + reference), &response.SmallBlockField.Data, 2048);
            channel.WriteResponse(ref response);
        }

        return 587;
    }
}
