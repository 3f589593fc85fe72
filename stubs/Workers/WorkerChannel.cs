// Stand-in support shared by the worker stand-ins in stubs/ (the outside programs that the WPF program's tests
// and benchmarks start): the worker's end of SharedMemoryChannel (src/SharedMemoryChannel.cs) and busy threads
// that check their own results.
using System;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

/// <summary>
/// The channel header: the host's process id in Slot0 (SharedMemoryChannel.Send writes it). Named after its
/// size in bytes, as Block40 holds five slots.
/// </summary>
public struct Block8
{
    public ulong Slot0;
}

/// <summary>
/// Opens the host's map (Block8 header, then the request, then the response) and its named event, which the
/// host sets to stop the worker (SharedMemoryChannel.Complete).
/// </summary>
public sealed unsafe class WorkerChannel<TRequest, TResponse> : IDisposable
    where TRequest : unmanaged
    where TResponse : unmanaged
{
    private readonly MemoryMappedFile _file;
    private readonly MemoryMappedViewAccessor _view;
    private readonly EventWaitHandle _stop;
    private readonly long _requestOffset = Marshal.SizeOf<Block8>();
    private readonly long _responseOffset = Marshal.SizeOf<Block8>() + Marshal.SizeOf<TRequest>();

    public WorkerChannel(string name, string signalName)
    {
        _file = MemoryMappedFile.CreateOrOpen(name, _responseOffset + Marshal.SizeOf<TResponse>());
        _view = _file.CreateViewAccessor();
        try
        {
            _stop = new EventWaitHandle(false, EventResetMode.AutoReset, signalName);
        }
        catch (WaitHandleCannotBeOpenedException)
        {
            // Another kernel object (the map itself) has this name: the host then stops the worker by ending it.
            Console.WriteLine("No stop event named " + signalName);
        }
    }

    /// <summary>Copies through a pointer and by reference: Mono refuses to pass structs this large by value.</summary>
    public void ReadRequest(out TRequest request)
    {
        request = *(TRequest*)(Acquire() + _requestOffset);
        _view.SafeMemoryMappedViewHandle.ReleasePointer();
    }

    public void WriteResponse(ref TResponse response)
    {
        *(TResponse*)(Acquire() + _responseOffset) = response;
        _view.SafeMemoryMappedViewHandle.ReleasePointer();
    }

    private byte* Acquire()
    {
        byte* pointer = null;
        _view.SafeMemoryMappedViewHandle.AcquirePointer(ref pointer);
        return pointer + _view.PointerOffset;
    }

    /// <summary>Waits up to the given time; true once the host sets the event or is gone.</summary>
    public bool WaitForStop(int milliseconds)
    {
        if (_stop == null)
        {
            Thread.Sleep(milliseconds);
        }
        else if (_stop.WaitOne(milliseconds))
        {
            return true;
        }

        var hostId = (int)_view.ReadUInt64(0);
        if (hostId == 0)
        {
            return false;
        }

        try
        {
            return Process.GetProcessById(hostId).HasExited;
        }
        catch (ArgumentException)
        {
            return true;
        }
    }

    public void Dispose()
    {
        _stop?.Dispose();
        _view.Dispose();
        _file.Dispose();
    }
}

public static class Work
{
    /// <summary>
    /// The environment variable WORKER_FAULT_AFTER=k has a stand-in spoil one value of its own work from pass k on,
    /// so that its check finds an error (as LINPACK_FAULT_AFTER does for the Linpack stand-in); unset, never.
    /// </summary>
    public static bool Faulty(ulong pass)
    {
        return ulong.TryParse(Environment.GetEnvironmentVariable("WORKER_FAULT_AFTER"), out var after) && after > 0 && pass >= after;
    }

    /// <summary>
    /// A fixed floating-point workload: a value that the same input always gives, so a different value is a
    /// computation error.
    /// </summary>
    public static double Kernel(int seed, int length)
    {
        double x = seed % 97 + 1.5;
        double sum = 0;
        for (var i = 0; i < length; i++)
        {
            x = Math.Sqrt(x * x + i) * 0.999 + Math.Sin(i * 0.001);
            sum += x / (i + 1);
        }

        return sum;
    }

    /// <summary>Draws one frame of a Mandelbrot image in software and returns its checksum.</summary>
    public static long RenderFrame(int size, int maxIterations)
    {
        long checksum = 0;
        for (var y = 0; y < size; y++)
        {
            for (var x = 0; x < size; x++)
            {
                double re = x * 3.0 / size - 2.0, im = y * 3.0 / size - 1.5, zr = 0, zi = 0;
                var n = 0;
                for (; n < maxIterations && zr * zr + zi * zi < 4; n++)
                {
                    var next = zr * zr - zi * zi + re;
                    zi = 2 * zr * zi + im;
                    zr = next;
                }

                checksum = checksum * 31 + n;
            }
        }

        return checksum;
    }

    /// <summary>Runs the action on the given number of busy threads until stopped.</summary>
    public static Thread[] StartThreads(int count, Action<int> body)
    {
        var threads = new Thread[Math.Max(1, count)];
        for (var i = 0; i < threads.Length; i++)
        {
            var index = i;
            threads[i] = new Thread(() => body(index)) { IsBackground = true };
            threads[i].Start();
        }

        return threads;
    }

    public static string Hash(string text)
    {
        using (var sha = SHA256.Create())
        {
            return BitConverter.ToString(sha.ComputeHash(Encoding.ASCII.GetBytes(text))).Replace("-", string.Empty);
        }
    }

    /// <summary>Copies an ASCII text into an inline buffer of the given size; returns the byte count.</summary>
    public static unsafe ulong CopyAscii(string text, byte* buffer, int size)
    {
        var bytes = Encoding.ASCII.GetBytes(text);
        var count = Math.Min(bytes.Length, size);
        Marshal.Copy(bytes, 0, (IntPtr)buffer, count);
        return (ulong)count;
    }
}
