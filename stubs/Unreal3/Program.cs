// Stand-in for the GPU "Unreal" worker that GpuUnreal.2.cs extracts, licence permitting, from the archive "-406594597"
// (the resolver's text of its hidden name) as %TEMP%\LANDARA\Test\Unreal3.exe and starts once per card as Test\Unreal3,
// with " -x=N -y=N -messagebox" for card N. It talks
// through CounterDeltaCollector's channel, index N, named by the same format call as the host: request
// RegisterBlock10 (Word3 the steady intensity in percent), response TimingBuffer (Word1 errors so far, Word3 the
// intensity in use, Word4 frames per second). No graphics device is reached: each frame is drawn in software, as
// much of each second as the intensity asks, and its checksum is compared with the first frame's.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

internal static class Program
{
    private static int Main(string[] args)
    {
        var x = args.FirstOrDefault(a => a.StartsWith("-x="));
        var index = x != null ? int.Parse(x.Substring(3)) : 0;
        using (var channel = new WorkerChannel<RegisterBlock10, TimingBuffer>(
            string.Format(StringResolver.ResolveString(-406599336), index),
            string.Format(StringResolver.ResolveString(-406599300), index)))
        {
            channel.ReadRequest(out var settings);
            var intensity = settings.Word3;
            intensity = intensity == 0 || intensity > 100 ? 100 : intensity;
            var reference = Work.RenderFrame(256, 128);
            var response = new TimingBuffer { Word3 = intensity };
            while (!channel.WaitForStop(0))
            {
                var second = Stopwatch.StartNew();
                ulong frames = 0;
                while (second.ElapsedMilliseconds < 10 * (long)intensity)
                {
                    if (Work.RenderFrame(256, 128) != reference)
                    {
                        response.Word1++;
                    }

                    frames++;
                }

                Thread.Sleep((int)Math.Max(0, 1000 - second.ElapsedMilliseconds));
                response.Word4 = frames;
                channel.WriteResponse(ref response);
            }
        }

        return 0;
    }
}
