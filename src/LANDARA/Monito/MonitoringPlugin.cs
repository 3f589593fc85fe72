/*
 * Defines the plugin base, which owns a SensorList, and a built-in plugin that discovers Linux
 * hwmon sensors from sysfs. Init is called when a plugin becomes active and fills Sensors; Refresh
 * then reads every sensor through SensorList.Refresh. Each HwmonSensor keeps the path of its sysfs
 * input file and reads that file again on every refresh.
 */
using System;
using System.IO;

namespace LANDARA.Monito
{
    /// <summary>
    /// A source of hardware sensors (temperatures, voltages, fans). Plugins come built in or from
    /// assemblies in Global.MonPluginPath; Monitoring reads the active one.
    /// </summary>
    public class MonitoringPlugin
    {
        public string Name;
        public string PrettyName;
        public SensorList Sensors = new SensorList();

        /// <summary>
        /// Finds the plugin's sensors; called when the plugin becomes active.
        /// </summary>
        public virtual void Init()
        {
        }

        public virtual void Refresh()
        {
            Sensors.Refresh();
        }
    }

    /// <summary>
    /// The sensors the operating system exposes: on Linux the hwmon inputs under /sys/class/hwmon.
    /// </summary>
    public class SystemMonitoringPlugin : MonitoringPlugin
    {
        private const string HwmonPath = "/sys/class/hwmon";

        public SystemMonitoringPlugin()
        {
            Name = "System";
            PrettyName = "System sensors";
        }

        public override void Init()
        {
            // Clears first so that activating the plugin again does not duplicate sensors; without
            // the hwmon directory the list stays empty.
            Sensors.Clear();
            if (!Directory.Exists(HwmonPath))
                return;
            foreach (string device in Directory.GetDirectories(HwmonPath))
            {
                string chip = HwmonSensor.ReadText(Path.Combine(device, "name"));
                foreach (string input in Directory.GetFiles(device, "*_input"))
                {
                    string kind = Path.GetFileName(input);
                    // The file name prefix picks the type: temp1_input is Temp, in0_input is Volt
                    // and fan2_input is Fan. CpuUsage only marks any other prefix to be skipped.
                    SensorType type = kind.StartsWith("temp") ? SensorType.Temp : kind.StartsWith("in") ? SensorType.Volt : kind.StartsWith("fan") ? SensorType.Fan : SensorType.CpuUsage;
                    if (type == SensorType.CpuUsage)
                        continue;
                    // The label file names the input when it exists; otherwise temp1_input, for
                    // example, becomes temp1.
                    string label = HwmonSensor.ReadText(input.Replace("_input", "_label")) ?? kind.Replace("_input", "");
                    // Pos is the count so far, so positions run 0, 1, 2 in discovery order.
                    Sensors.Add(new HwmonSensor(Sensors.Count, chip + " " + label, type, input));
                }
            }
        }
    }

    public class HwmonSensor : Sensor
    {
        private string _path;

        public HwmonSensor(int pos, string name, SensorType type, string path) : base(pos, name, name, type)
        {
            _path = path;
            RealTimePlot = type == SensorType.Temp;
            // One reading at construction seeds the default alert limits.
            double value = _GetReading();
            MaxAlertValue = Global.SensorDefaultMaxAlertValue(Class, value, name);
            MinAlertValue = Global.SensorDefaultMinAlertValue(Class, value);
        }

        protected override double _GetReading()
        {
            double value;
            if (!double.TryParse(ReadText(_path), out value))
                return double.NaN;
            // hwmon gives millidegrees and millivolts, so 45000 becomes 45; fan speeds are already
            // in RPM. Unreadable or non-numeric text gives NaN.
            return Type == SensorType.Fan ? value : value / 1000;
        }

        public static string ReadText(string path)
        {
            try
            {
                return File.ReadAllText(path).Trim();
            }
            catch (Exception)
            {
                // Any read error, such as a missing label file, yields null.
                return null;
            }
        }
    }
}
