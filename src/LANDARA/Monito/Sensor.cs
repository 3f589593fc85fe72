/*
 * Models one monitored value with its display formatting, alert limits and history. Subclasses
 * supply _GetReading. Refresh stores the reading, appends it to Readings and checks the watched
 * limits, raising the static alert events shared by all sensors before its own SensorRefresh
 * event. XmlSerializer writes the public fields and Pos; computed properties carry XmlIgnore, and
 * deserialization uses the parameterless constructor.
 */
using System;
using System.Xml.Serialization;

namespace LANDARA.Monito
{
    /// <summary>
    /// One monitored value. Refresh takes a reading, records it, raises the static alert events when the
    /// watched maximum or minimum is passed, and then SensorRefresh. The settings (names, alerts, real-time
    /// plot) are what Monitoring saves as XML.
    /// </summary>
    public class Sensor
    {
        /// <summary>
        /// These events are static, so one handler receives alerts from every sensor, with the
        /// sensor as sender.
        /// </summary>
        public static event SensorOverMaxAlertValueEventHandler SensorOverMaxAlertValue;
        public static event SensorBelowMinAlertValueEventHandler SensorBelowMinAlertValue;

        public event SensorRefreshEventHandler SensorRefresh;

        /// <summary>
        /// The value is NaN until the first reading, and FormatValue shows NaN as N/A.
        /// </summary>
        protected double _value = double.NaN;
        protected int _pos;
        private SensorReadings _readings = new SensorReadings();

        public string Name;
        public string CustomName;
        public SensorType Type;
        public bool RealTimePlot;
        public bool WatchMaxAlertValue;
        public bool WatchMinAlertValue;
        public double MaxAlertValue;
        public double MinAlertValue;

        public Sensor()
        {
        }

        /// <summary>
        /// Type stays at the enum's default value with this constructor.
        /// </summary>
        public Sensor(int pos, string name, string customName)
        {
            _pos = pos;
            Name = name;
            CustomName = customName;
        }

        public Sensor(int pos, string name, string customName, SensorType type) : this(pos, name, customName)
        {
            Type = type;
        }

        public int Pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        [XmlIgnore]
        public virtual SensorClass Class
        {
            get
            {
                // Depends on SensorType order: values from Fan on are Fan, from Volt on are Volt,
                // from Temp on are Temp, and anything earlier is SysInfo.
                if (Type >= SensorType.Fan)
                    return SensorClass.Fan;
                if (Type >= SensorType.Volt)
                    return SensorClass.Volt;
                if (Type >= SensorType.Temp)
                    return SensorClass.Temp;
                return SensorClass.SysInfo;
            }
        }

        [XmlIgnore]
        public virtual SensorSubClass SubClass
        {
            get
            {
                switch (Type)
                {
                    case SensorType.FPS:
                        return SensorSubClass.FPS;
                    case SensorType.Freq:
                        return SensorSubClass.Freq;
                    case SensorType.Temp:
                        return SensorSubClass.Temp;
                    case SensorType.Volt:
                        return SensorSubClass.Volt;
                    case SensorType.Fan:
                        return SensorSubClass.Fan;
                    default:
                        // CpuUsage, MemUsed and any other type fall to CpuMem.
                        return SensorSubClass.CpuMem;
                }
            }
        }

        [XmlIgnore]
        public double Value
        {
            get { return _value; }
        }

        [XmlIgnore]
        public SensorReadings Readings
        {
            get { return _readings; }
        }

        [XmlIgnore]
        public virtual string Extension
        {
            get
            {
                switch (Type)
                {
                    case SensorType.CpuUsage:
                        return "%";
                    case SensorType.MemUsed:
                        return "MB";
                    case SensorType.FPS:
                        return "FPS";
                    case SensorType.Freq:
                        return "MHz";
                    case SensorType.Temp:
                        return "°C";
                    case SensorType.Volt:
                        return "V";
                    case SensorType.Fan:
                        return "RPM";
                    default:
                        return "";
                }
            }
        }

        [XmlIgnore]
        public virtual string StringValue
        {
            get { return FormatValue(_value, false); }
        }

        [XmlIgnore]
        public virtual string StringValueExt
        {
            get { return FormatValue(_value, true); }
        }

        [XmlIgnore]
        public virtual string PlottedStringValue
        {
            get { return StringValueExt; }
        }

        public virtual string FormatValue(double value, bool includeExtension)
        {
            // MinValue and MaxValue print as N/A, the same as NaN.
            if (value == Double.MinValue || value == Double.MaxValue || Double.IsNaN(value))
                return "N/A";
            // Voltages keep three decimals, so 1.2 gives 1.200 V; other types keep at most one, so
            // 45.67 gives 45.7 and 45 gives 45.
            string text = value.ToString(Type == SensorType.Volt ? "0.000" : "0.#");
            return includeExtension ? text + " " + Extension : text;
        }

        protected virtual double _GetReading()
        {
            // The base version returns the stored value, so a plain Sensor's Value changes only if
            // _value is set elsewhere.
            return _value;
        }

        public void Refresh()
        {
            _value = _GetReading();
            // Every reading, NaN included, goes to Readings.
            _readings.Add(_value);
            // Comparisons with NaN are false, so a failed reading raises no alert; the null check
            // skips building the args when no one subscribes.
            if (WatchMaxAlertValue && _value > MaxAlertValue && SensorOverMaxAlertValue != null)
            {
                SensorOverMaxAlertValueEventArgs e = new SensorOverMaxAlertValueEventArgs();
                e.ValueReached = _value;
                e.MaxAlertValue = MaxAlertValue;
                SensorOverMaxAlertValue(this, e);
            }
            if (WatchMinAlertValue && _value < MinAlertValue && SensorBelowMinAlertValue != null)
            {
                SensorBelowMinAlertValueEventArgs e = new SensorBelowMinAlertValueEventArgs();
                e.ValueReached = _value;
                e.MinAlertValue = MinAlertValue;
                SensorBelowMinAlertValue(this, e);
            }
            // Raised last, after any alert, on every refresh.
            if (SensorRefresh != null)
                SensorRefresh(this, EventArgs.Empty);
        }
    }

    public class SensorOverMaxAlertValueEventArgs : EventArgs
    {
        public double ValueReached;
        public double MaxAlertValue;
    }

    public class SensorBelowMinAlertValueEventArgs : EventArgs
    {
        public double ValueReached;
        public double MinAlertValue;
    }

    /// <summary>
    /// Temperature sensor; a default one plots an empty curve titled by its name.
    /// </summary>
    public class TempSensor : Sensor
    {
        /// <summary>
        /// Sets Type to Temp for sensors made without arguments.
        /// </summary>
        public TempSensor()
        {
            Type = SensorType.Temp;
        }

        public TempSensor(int pos, string name, string customName) : base(pos, name, customName, SensorType.Temp)
        {
        }
    }
}
