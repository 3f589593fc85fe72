using System;
using System.IO;
using System.Linq;
using LANDARA.DesignControls;
using LANDARA.Monito;
using LANDARA.Test;
using LANDARA.Translation;

namespace LANDARA.CPUZ
{
    /// <summary>
    /// System information from the SDK (Program.pSDK) and the operating system, the system sensors
    /// (CPU usage, FPS of the GPU test, available memory, clocks) and the lines of the
    /// System Information group.
    /// </summary>
    public class SysInfoWrapper
    {
        /// <summary>
        /// Lazily created singleton; the getter takes _syncRoot so only one instance is ever built.
        /// </summary>
        private static SysInfoWrapper _instance;
        private static object _syncRoot = new object();

        private SensorList _sysInfoSensors = new SensorList();
        private FreqList _allFreqs = new FreqList();

        public InfoGroup SysInfoGroup;

        private SysInfoWrapper()
        {
            // Positions 0 to 2 are taken by these sensors; the readings are pulled on demand
            // through the delegates.
            _sysInfoSensors.Add(new SysInfoSensor(0, "CPU Usage", SensorType.CpuUsage, () => Program.pSDK.GetProcessorUsage()) { RealTimePlot = true });
            _sysInfoSensors.Add(new SysInfoSensor(1, "FPS", SensorType.FPS, () => TestScheduler.Instance.GetValue(TestValueType.FPS)));
            // MemAvailable reads /proc/meminfo or ComputerInfo again on every reading.
            _sysInfoSensors.Add(new SysInfoSensor(2, "Memory Available", SensorType.MemUsed, () => MemAvailable));
        }

        public static SysInfoWrapper Instance
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                        _instance = new SysInfoWrapper();
                }
                return _instance;
            }
        }

        public SensorList SysInfoSensors
        {
            get { return _sysInfoSensors; }
        }

        public FreqList AllFreqs
        {
            get { return _allFreqs; }
        }

        public bool DX9Support
        {
            // True whenever the SDK reports at least one display adapter.
            get { return Program.pSDK.GetNumberOfDisplayAdapter() > 0; }
        }

        public bool Is64Bits
        {
            get { return Environment.Is64BitOperatingSystem; }
        }

        public bool IsHT
        {
            // With 8 logical processors and 4 cores this is true. When /proc/cpuinfo gives no core
            // count, TotalCoreCount equals ProcessorCount, so this is false.
            get { return Environment.ProcessorCount > TotalCoreCount; }
        }

        /// <summary>
        /// Physical cores; the logical processors when the system does not tell.
        /// </summary>
        public int TotalCoreCount
        {
            get
            {
                int cores;
                // A missing file or line gives null, which TryParse rejects; zero or a negative
                // count is rejected as well.
                if (int.TryParse(_CpuInfo("cpu cores"), out cores) && cores > 0)
                    return cores;
                return Environment.ProcessorCount;
            }
        }

        /// <summary>
        /// Free physical memory in MB.
        /// </summary>
        public float MemAvailable
        {
            get { return _MemInfo("MemAvailable"); }
        }

        public float TotalMemAvailable
        {
            get { return _MemInfo("MemTotal"); }
        }

        public string CpuName
        {
            get { return Program.pSDK.aif(0); }
        }

        public string CpuCodeName
        {
            get { return Program.pSDK.GetProcessorCodeName(0); }
        }

        public string MotherboardName
        {
            get { return Program.pSDK.GetMainboardName(); }
        }

        public double CpuOriginalFreq
        {
            get { return _Freq(FreqType.CpuFreq).OriginalFreq; }
        }

        public double CpuCurrentFreq
        {
            get { return _Freq(FreqType.CpuFreq).CurrentFreq; }
        }

        public double BusOriginalFreq
        {
            get { return _Freq(FreqType.BusFreq).OriginalFreq; }
        }

        public double BusCurrentFreq
        {
            get { return _Freq(FreqType.BusFreq).CurrentFreq; }
        }

        /// <summary>
        /// Rebuilds the frequency list and sensors, and may be called again: the list is cleared
        /// and old FreqSensors are removed first, so nothing is duplicated.
        /// </summary>
        public void Init()
        {
            _allFreqs.Clear();
            // The order is one CPU entry per processor, then a single bus entry, then a GPU and
            // GPU memory pair per adapter. _Freq returns the first entry of each type.
            for (int i = 0; i < Program.pSDK.GetNumberOfProcessors(); i++)
                _allFreqs.Add(new Freq(FreqType.CpuFreq, i));
            _allFreqs.Add(new Freq(FreqType.BusFreq, 0));
            for (int i = 0; i < Program.pSDK.GetNumberOfDisplayAdapter(); i++)
            {
                _allFreqs.Add(new Freq(FreqType.GpuFreq, i));
                _allFreqs.Add(new Freq(FreqType.GpuMemFreq, i));
            }
            _sysInfoSensors.RemoveAll(s => s is FreqSensor);
            // A FreqSensor's position is the index of its Freq in _allFreqs, so reordering the
            // list changes which clock a sensor shows.
            for (int i = 0; i < _allFreqs.Count; i++)
            {
                _allFreqs[i].Refresh();
                _sysInfoSensors.Add(new FreqSensor(i, _allFreqs[i].Name, _allFreqs[i].SmallName));
            }
            if (SysInfoGroup != null)
            {
                SysInfoGroup.Clear();
                // The first argument is the row count Refresh fills in: 1 CPU row, 3 Clocks rows
                // (0 to 2) and 2 System rows (0 to 1). Change both places together.
                SysInfoGroup.AddLine(1, "CPU");
                SysInfoGroup.AddLine(3, "Clocks");
                SysInfoGroup.AddLine(2, "System");
                SysInfoGroup.UpdateSize();
            }
        }

        /// <summary>
        /// Frequencies are refreshed even when there is no group to show them in.
        /// </summary>
        public void Refresh()
        {
            foreach (Freq freq in _allFreqs)
                freq.Refresh();
            // Skipped when the group is unset, when Init has not added lines yet, or before the
            // control's window handle exists.
            if (SysInfoGroup == null || SysInfoGroup.Lines.Count == 0 || !SysInfoGroup.IsHandleCreated)
                return;
            Translator t = Translator.Instance;
            SysInfoGroup.SetLabel("CPU", 0, t._("Processor"));
            SysInfoGroup.SetValue("CPU", 0, CpuName);
            SysInfoGroup.SetLabel("Clocks", 0, t._("CPU Clock"));
            SysInfoGroup.SetValue("Clocks", 0, CpuCurrentFreq.ToString(Global.SysInfoFreqFormat));
            SysInfoGroup.SetLabel("Clocks", 1, t._("Stock"));
            SysInfoGroup.SetValue("Clocks", 1, CpuOriginalFreq.ToString(Global.SysInfoFreqFormat));
            SysInfoGroup.SetLabel("Clocks", 2, t._("FSB"));
            SysInfoGroup.SetValue("Clocks", 2, BusCurrentFreq.ToString(Global.SysInfoFreqFormat));
            SysInfoGroup.SetLabel("System", 0, t._("Cores"));
            // The value shows physical cores over logical processors, e.g. "4 / 8".
            SysInfoGroup.SetValue("System", 0, TotalCoreCount + " / " + Environment.ProcessorCount);
            SysInfoGroup.SetLabel("System", 1, t._("Memory"));
            SysInfoGroup.SetValue("System", 1, MemAvailable.ToString("0") + " / " + TotalMemAvailable.ToString("0") + " MB");
        }

        private Freq _Freq(FreqType type)
        {
            // When the list has no entry of this type, such as before Init, a new unlisted Freq is
            // built and refreshed on every call.
            Freq freq = _allFreqs.FilterByType(type).FirstOrDefault();
            if (freq == null)
            {
                freq = new Freq(type, 0);
                freq.Refresh();
            }
            return freq;
        }

        /// <summary>
        /// Returns the text after the first colon of the first line that starts with key, e.g. "cpu
        /// cores\t: 4" gives "4". It returns null when the file or the line is missing. Only the
        /// first processor's block is read.
        /// </summary>
        private static string _CpuInfo(string key)
        {
            if (!File.Exists("/proc/cpuinfo"))
                return null;
            string line = File.ReadAllLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith(key));
            return line == null ? null : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        /// <summary>
        /// Returns MB. Any key other than "MemTotal" falls back to available memory when
        /// /proc/meminfo cannot serve it.
        /// </summary>
        private static float _MemInfo(string key)
        {
            if (File.Exists("/proc/meminfo"))
            {
                // Appending ":" keeps the key from matching a longer key with the same prefix.
                string line = File.ReadAllLines("/proc/meminfo").FirstOrDefault(l => l.StartsWith(key + ":"));
                if (line != null)
                    return long.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]) / 1024f;
            }
            Microsoft.VisualBasic.Devices.ComputerInfo info = new Microsoft.VisualBasic.Devices.ComputerInfo();
            // ComputerInfo reports bytes; 1048576 = 1024 * 1024 converts them to MB.
            return (key == "MemTotal" ? info.TotalPhysicalMemory : info.AvailablePhysicalMemory) / 1048576f;
        }
    }

    /// <summary>
    /// A system sensor whose reading comes from the given source.
    /// </summary>
    public class SysInfoSensor : Sensor
    {
        /// <summary>
        /// Null when built with the parameterless constructor.
        /// </summary>
        private Func<double> _reading;

        public SysInfoSensor()
        {
        }

        public SysInfoSensor(int pos, string name, SensorType type, Func<double> reading) : base(pos, name, name, type)
        {
            _reading = reading;
        }

        protected override double _GetReading()
        {
            // NaN marks "no reading" when there is no source.
            return _reading == null ? double.NaN : _reading();
        }
    }
}
