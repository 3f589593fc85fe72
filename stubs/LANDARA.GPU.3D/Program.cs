// Stand-in for the GPU 3D worker that Gpu3d.2.cs extracts from the archive "-406595052" (the resolver's text of its
// hidden name) as %TEMP%\LANDARA\Test\3D.exe and starts once per card as Test\3D (the older version names it
// LANDARA.GPU.3D.exe), with the card index as its only argument. It talks through
// CounterRecorder's channel: map "CounterData{index}", event "CounterEvent{index}"; request CpuCounters (Counter5 1
// for error detection, Counter6 shader complexity, Counter7 usage limit in percent), response StressBuffer (Word1
// frames per second, Word3 errors so far, Word4 frames drawn). No graphics device is reached: each frame is drawn
// in software and, in error detection, its checksum is compared with the first frame's.
using System;
using System.Diagnostics;
using System.Threading;

internal static class Program
{
    private static int Main(string[] args)
    {
        var index = args.Length > 0 ? int.Parse(args[0]) : 0;
        using (var channel = new WorkerChannel<CpuCounters, StressBuffer>(string.Format("CounterData{0}", index), string.Format("CounterEvent{0}", index)))
        {
            channel.ReadRequest(out var settings);
            var iterations = 64 * (int)Math.Max(1, settings.Counter6 + 1);
            var usage = settings.Counter7 == 0 || settings.Counter7 > 100 ? 100 : (int)settings.Counter7;
            var reference = Work.RenderFrame(256, iterations);
            var response = new StressBuffer();
            var second = Stopwatch.StartNew();
            ulong framesThisSecond = 0;
            while (!channel.WaitForStop(0))
            {
                var frame = Stopwatch.StartNew();
                if (Work.RenderFrame(256, iterations) + (Work.Faulty(response.Word4 + 1) ? 1 : 0) != reference && settings.Counter5 == 1)
                {
                    response.Word3++;
                }

                response.Word4++;
                framesThisSecond++;
                Thread.Sleep((int)(frame.ElapsedMilliseconds * (100 - usage) / usage));
                if (second.ElapsedMilliseconds >= 1000)
                {
                    response.Word1 = framesThisSecond * 1000 / (ulong)second.ElapsedMilliseconds;
                    framesThisSecond = 0;
                    second.Restart();
                    channel.WriteResponse(ref response);
                }
            }
        }

        return 0;
    }
}
