// Stand-in for the VRAM test worker that Vram.2.cs starts from the Constants.ResourceAssemblyName archive
// (%TEMP%\<Constants.AppNameUnderline>\<Constants.Vram_x64>\<Constants.Vram_LandaraVram> with
// Constants.VramArguments). It talks through ResultDeltaRecorder's channel, index 0, whose map and event are both
// named "Landara CPU 0": request CpuTimeSample (Sample5 MiB to allocate), response PerfSnapshot (Value0 cycle,
// Value1 errors so far, Value2 MiB allocated). No graphics device is reached: it writes a pattern over buffers of
// that size and reads it back; each word that differs is an error.
using System;
using System.Collections.Generic;

internal static class Program
{
    private const int ChunkMiB = 64;

    private static int Main(string[] args)
    {
        const int index = 0;
        using (var channel = new WorkerChannel<CpuTimeSample, PerfSnapshot>(string.Format("Landara CPU {0}", index), string.Format("Landara CPU {0}", index)))
        {
            channel.ReadRequest(out var settings);
            var mib = (int)Math.Max(ChunkMiB, settings.Sample5);
            var chunks = new List<ulong[]>();
            var response = new PerfSnapshot();
            for (var allocated = 0; allocated < mib; allocated += ChunkMiB)
            {
                try
                {
                    chunks.Add(new ulong[ChunkMiB * 131072]);
                }
                catch (OutOfMemoryException)
                {
                    break;
                }
            }

            response.Value2 = (ulong)(chunks.Count * ChunkMiB);
            channel.WriteResponse(ref response);
            for (ulong cycle = 1; ; cycle++)
            {
                var seed = cycle * 0x9E3779B97F4A7C15UL;
                foreach (var chunk in chunks)
                {
                    for (var i = 0; i < chunk.Length; i++)
                    {
                        chunk[i] = seed ^ (ulong)i;
                    }

                    if (channel.WaitForStop(0))
                    {
                        return 0;
                    }
                }

                if (Work.Faulty(cycle) && chunks.Count > 0)
                {
                    chunks[0][0] ^= 1;
                }

                foreach (var chunk in chunks)
                {
                    for (var i = 0; i < chunk.Length; i++)
                    {
                        if (chunk[i] != (seed ^ (ulong)i))
                        {
                            response.Value1++;
                        }
                    }
                }

                response.Value0 = cycle;
                channel.WriteResponse(ref response);
            }
        }
    }
}
