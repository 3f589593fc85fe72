// Stand-in for the CPU-ID system information SDK: the native occtaux.dll and the CPUIDSDK class over it.
// It reports what this machine offers (on Linux from /proc and /sys); a value the machine does not give is NaN.
// aif, ald, ain, ais, aiq, ait, alg, ali and alj are the names the program calls the SDK by.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

public class CPUIDSDK
{
    public bool CreateInstance()
    {
        return true;
    }

    public bool Init(string dllPath, string dllName, uint config, ref int errorCode, ref int extendedErrorCode)
    {
        errorCode = 0;
        extendedErrorCode = 0;
        return true;
    }

    public void GetDllVersion(ref int version)
    {
        version = typeof(CPUIDSDK).Assembly.GetName().Version.Major;
    }

    public void Close()
    {
    }

    public void DestroyInstance()
    {
    }

    public int GetNumberOfProcessors()
    {
        return 1;
    }

    public int GetNumberOfDisplayAdapter()
    {
        return Environment.OSVersion.Platform == PlatformID.Win32NT || Environment.GetEnvironmentVariable("DISPLAY") != null ? 1 : 0;
    }

    private long _lastBusy, _lastTotal;

    /// <summary>
    /// Percentage of time all processors were busy since the previous call (from /proc/stat).
    /// </summary>
    public double GetProcessorUsage()
    {
        string line = (Read("/proc/stat") ?? "").Split('\n')[0];
        long[] times = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(long.Parse).ToArray();
        if (times.Length < 4)
            return double.NaN;
        long total = times.Sum(), busy = total - times[3] - (times.Length > 4 ? times[4] : 0);
        double usage = total == _lastTotal ? 0 : 100.0 * (busy - _lastBusy) / (total - _lastTotal);
        _lastBusy = busy;
        _lastTotal = total;
        return usage;
    }

    public string aif(int processor)
    {
        return CpuInfo("model name") ?? Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "";
    }

    public string GetProcessorCodeName(int processor)
    {
        return CpuInfo("vendor_id") ?? "";
    }

    public string GetMainboardName()
    {
        return (Read("/sys/class/dmi/id/board_vendor") + " " + Read("/sys/class/dmi/id/board_name")).Trim();
    }

    public string ald(int adapter)
    {
        return "Display " + adapter;
    }

    public double ain(int processor, int core)
    {
        return Number(CpuInfo("cpu MHz"));
    }

    public double ais(int processor)
    {
        return Number(Read("/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq")) / 1000;
    }

    public double aiq()
    {
        return double.NaN;
    }

    public double ait(int processor)
    {
        return double.NaN;
    }

    public int alg(int adapter)
    {
        return 0;
    }

    public double ali(int adapter, int level, int domain)
    {
        return double.NaN;
    }

    public double alj(int adapter, int level, int domain)
    {
        return double.NaN;
    }

    private static string CpuInfo(string key)
    {
        string line = (Read("/proc/cpuinfo") ?? "").Split('\n').FirstOrDefault(l => l.StartsWith(key));
        return line == null ? null : line.Substring(line.IndexOf(':') + 1).Trim();
    }

    private static double Number(string text)
    {
        double value;
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
    }

    private static string Read(string path)
    {
        try
        {
            return File.ReadAllText(path).Trim();
        }
        catch (Exception)
        {
            return null;
        }
    }
}
