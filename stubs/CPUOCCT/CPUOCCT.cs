// Stand-in for the CPU test worker (bin\CPUOCCT\CPUOCCT.exe). It reads its settings from the shared memory
// block "OCCTOCCTShMem" (a file of that name in the temp folder), runs NumTh busy threads that each compute
// the same sum twice and compare, and writes each thread's status word back: 0 starting, 1 running,
// 2 hardware error (the two sums differ). ErrorSim below 999 makes thread 0 report an error after that many
// passes. It runs until it is killed, or until StopFlag is set.
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;

static class CPUOCCT
{
    const int StopFlag = 0, Min = 2, Mem = 6, NumTh = 10, ErrorSim = 12, Status = 14, Size = 78;
    static MemoryMappedViewAccessor _view;

    static void Main()
    {
        FileStream stream = new FileStream(Path.Combine(Path.GetTempPath(), "OCCTOCCTShMem"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        _view = MemoryMappedFile.CreateFromFile(stream, null, Size, MemoryMappedFileAccess.ReadWrite, null, HandleInheritability.None, false).CreateViewAccessor(0, Size);
        int threads = Math.Min((int)_view.ReadUInt16(NumTh), 32);
        for (int i = 0; i < threads; i++)
        {
            _view.Write(Status + 2 * i, (ushort)0);
        }
        for (int i = 0; i < threads; i++)
        {
            int id = i;
            new Thread(() => Work(id)) { IsBackground = true }.Start();
        }
        while (_view.ReadUInt16(StopFlag) == 0)
        {
            Thread.Sleep(200);
        }
    }

    static void Work(int id)
    {
        int length = Math.Max((int)_view.ReadUInt16(Min), 128) * 1024;
        double[] data = new double[Math.Min(length, Math.Max(1, (int)_view.ReadUInt16(Mem)) * 131072)];
        for (int pass = 1; ; pass++)
        {
            double first = Pass(data, pass), second = Pass(data, pass);
            int errorSim = _view.ReadUInt16(ErrorSim);
            if (first != second || (id == 0 && errorSim < 999 && pass >= errorSim))
            {
                _view.Write(Status + 2 * id, (ushort)2);
                return;
            }
            _view.Write(Status + 2 * id, (ushort)1);
        }
    }

    static double Pass(double[] data, int seed)
    {
        double sum = 0;
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = Math.Sqrt(i + seed) * Math.Sin(i);
            sum += data[i] * data[i];
        }
        return sum;
    }
}
