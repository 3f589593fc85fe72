/*
 * Keeps the list of monitoring plugins and the active one, and saves or restores per-sensor
 * settings as XML. The single instance is built lazily under a lock. The built-in system plugin
 * comes first, then every concrete MonitoringPlugin type found in DLLs under Global.MonPluginPath.
 * Plugin 0 is activated, then the saved settings string is applied, which may switch to another
 * plugin. XMLSerialize and _Apply round-trip the active plugin's name and each sensor's names,
 * plot flag and alert limits, matching sensors by Name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using LANDARA.CPUZ;

namespace LANDARA.Monito
{
    /// <summary>
    /// The monitoring plugins and the active one. Its settings, the active plugin and each sensor's names,
    /// alerts and real-time plot, are saved as XML in the user settings and read back at start.
    /// </summary>
    public class Monitoring
    {
        private static Monitoring _instance;
        /// <summary>
        /// Guards creation, so two threads cannot each build and initialise an instance.
        /// </summary>
        private static object _syncRoot = new object();

        private List<MonitoringPlugin> _plugins = new List<MonitoringPlugin>();
        private MonitoringPlugin _activePlugin;

        private Monitoring()
        {
            _plugins.Add(new SystemMonitoringPlugin());
            if (Directory.Exists(Global.MonPluginPath))
            {
                foreach (string file in Directory.GetFiles(Global.MonPluginPath, "*.dll"))
                {
                    foreach (Type type in Assembly.LoadFrom(file).GetTypes())
                    {
                        // Abstract and unrelated types are skipped; each match needs a public
                        // parameterless constructor for Activator.
                        if (typeof(MonitoringPlugin).IsAssignableFrom(type) && !type.IsAbstract)
                            _plugins.Add((MonitoringPlugin)Activator.CreateInstance(type));
                    }
                }
            }
        }

        public static Monitoring Instance
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new Monitoring();
                        _instance.LoadPlugin(0);
                        // Runs after LoadPlugin(0), so a saved plugin name can replace the
                        // default; an unknown name keeps plugin 0.
                        _instance._Apply(Properties.Settings.Default.Monitoring);
                    }
                }
                return _instance;
            }
        }

        public MonitoringPlugin ActivePlugin
        {
            get { return _activePlugin; }
        }

        public List<MonitoringPlugin> Plugins
        {
            get { return _plugins; }
        }

        public List<string> PluginPrettyNames
        {
            get { return _plugins.ConvertAll(p => p.PrettyName); }
        }

        /// <summary>
        /// The system information sensors and the active plugin's sensors.
        /// </summary>
        public SensorList AllSensors
        {
            get
            {
                SensorList list = new SensorList();
                list.AddRange(SysInfoWrapper.Instance.SysInfoSensors);
                // System information sensors come first, then the plugin's, and lookups by Name
                // search in that order.
                list.AddRange(_activePlugin.Sensors);
                return list;
            }
        }

        public void Refresh()
        {
            _activePlugin.Refresh();
        }

        public void LoadPlugin(int index)
        {
            // Out-of-range indexes, including -1 from a name that was not found, leave the active
            // plugin unchanged.
            if (index < 0 || index >= _plugins.Count)
                return;
            _activePlugin = _plugins[index];
            _activePlugin.Init();
        }

        public void LoadPlugin(string name)
        {
            LoadPlugin(_plugins.FindIndex(p => p.Name == name));
        }

        public static string XMLSerialize()
        {
            MonitoringSettings settings = new MonitoringSettings();
            settings.Plugin = Instance._activePlugin.Name;
            foreach (Sensor sensor in Instance.AllSensors)
            {
                // Copies into plain Sensor objects so the serializer, built for
                // MonitoringSettings, sees only the declared Sensor type and not subclasses such
                // as HwmonSensor.
                Sensor copy = new Sensor(sensor.Pos, sensor.Name, sensor.CustomName, sensor.Type);
                copy.RealTimePlot = sensor.RealTimePlot;
                copy.WatchMaxAlertValue = sensor.WatchMaxAlertValue;
                copy.WatchMinAlertValue = sensor.WatchMinAlertValue;
                copy.MaxAlertValue = sensor.MaxAlertValue;
                copy.MinAlertValue = sensor.MinAlertValue;
                settings.Sensors.Add(copy);
            }
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(MonitoringSettings)).Serialize(writer, settings);
            return writer.ToString();
        }

        private void _Apply(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return;
            MonitoringSettings settings;
            try
            {
                // XmlSerializer reports malformed input as InvalidOperationException; in that case
                // nothing is applied.
                settings = (MonitoringSettings)new XmlSerializer(typeof(MonitoringSettings)).Deserialize(new StringReader(xml));
            }
            catch (InvalidOperationException)
            {
                return;
            }
            if (settings.Plugin != _activePlugin.Name)
                LoadPlugin(settings.Plugin);
            SensorList sensors = AllSensors;
            foreach (Sensor saved in settings.Sensors)
            {
                // Saved sensors whose name no longer exists are ignored; Pos and Type are never
                // restored.
                Sensor sensor = sensors[saved.Name];
                if (sensor == null)
                    continue;
                sensor.CustomName = saved.CustomName;
                sensor.RealTimePlot = saved.RealTimePlot;
                sensor.WatchMaxAlertValue = saved.WatchMaxAlertValue;
                sensor.WatchMinAlertValue = saved.WatchMinAlertValue;
                sensor.MaxAlertValue = saved.MaxAlertValue;
                sensor.MinAlertValue = saved.MinAlertValue;
            }
        }

        public void SerializeTest()
        {
            // Writes Monitoring.xml in the current working directory.
            File.WriteAllText("Monitoring.xml", XMLSerialize());
        }

        public void DeSerializeTest()
        {
            if (File.Exists("Monitoring.xml"))
                _Apply(File.ReadAllText("Monitoring.xml"));
        }
    }

    public class MonitoringSettings
    {
        public string Plugin;
        public List<Sensor> Sensors = new List<Sensor>();
    }
}
