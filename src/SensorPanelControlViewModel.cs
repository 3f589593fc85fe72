/*
 * Wraps one hardware reading from an IDialogService provider as a bindable sensor. Initialize
 * stores the sensor id, index and reading kind, takes a first reading through HasValues, and then
 * classifies the sensor by device, location and name. Each later HasValues call fetches a new
 * measurement, updates Value and the running min, max and average, and appends a time-stamped
 * point to a live graph that keeps about WindowSeconds of history. ShowAsPercentageOf switches all
 * later readings to a percentage of a given maximum and rescales what was gathered so far. The
 * live point list is only touched under a lock on itself, and the IsEnabled handlers are swapped
 * by compare-exchange.
 */
using GarteVio.Extensions.Statistic;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using GarteVio.Models.Tests;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

public sealed class SensorViewModel : SensorAxisViewModel, ISensor, ISensorItem, IEditableObject, INotifyPropertyChanged
{
    private readonly IDialogService HwInfoProvider;

    /// <summary>
    /// Reading kind chosen in Initialize. HasValues turns it into the provider query, so it must be
    /// set before the first read.
    /// </summary>
    private ReadingTypeEnum ThisInfoType;

    private double _minValue;

    private double _maxValue;

    private double _avgValue;

    private int _valueCount;

    private bool _isEnabled;

    private double _value;

    private string _deviceName;

    private string _name;

    private RawHardwareRecord _sensorReadResult;

    /// <summary>
    /// Width in seconds of the live graph window. It is also the X of the very first point, so
    /// later points sit at 100 plus the elapsed seconds.
    /// </summary>
    public static double WindowSeconds()
    {
        return 100.0;
    }

    private readonly List<DataPoint> _oxyRealTimePoints;

    public bool IsYesNo => isToggle;

    public string ValueStr => FormatValue(Value);

    /// <summary>
    /// This and the next two strings return empty text for YesNo sensors instead of formatting the
    /// statistics.
    /// </summary>
    public string MinValueStr
    {
        get
        {
            if (IsYesNo)
            {
                return string.Empty;
            }

            return FormatValue(MinValue);
        }
    }

    public string MaxValueStr
    {
        get
        {
            if (IsYesNo)
            {
                return string.Empty;
            }

            return FormatValue(MaxValue);
        }
    }

    public string AvgValueStr
    {
        get
        {
            if (IsYesNo)
            {
                return string.Empty;
            }

            return FormatValue(AvgValue);
        }
    }

    /// <summary>
    /// Once true, HasValues divides every new measurement by MaxPowerValue and shows it as a
    /// percentage. Only ShowAsPercentageOf sets it.
    /// </summary>
    private bool UpdatePowerToTdpPercentage;

    private double MaxPowerValue;

    private bool isAvailable;

    private DeviceType devicetype;

    private ReadingLocationEnum readingLocation;

    private SensorLocationEnum subLocation;

    private int locationIndex;

    private int locationIndex2;

    private int sensorId;

    private int sensorIndex;

    private Stopwatch oxyStopWatch;

    /// <summary>
    /// Seconds on oxyStopWatch when the last live point after the first was added. LastUpdateTime
    /// exposes it.
    /// </summary>
    private double thisOxyUpdateTime;

    private bool _isWheaSensor;

    /// <summary>
    /// Handlers run only when IsEnabled actually changes value. They are combined and removed
    /// through the compare-exchange loops below.
    /// </summary>
    private EventHandler<EventArgs> _isEnabledChanged;

    public SensorViewModel(IDialogService hwInfoProvider, ILocalizer localizer) : base(localizer)
    {
        HwInfoProvider = hwInfoProvider;
        UpdatePowerToTdpPercentage = false;
        MaxPowerValue = 0.0;
        // These opposite extremes make the first real reading replace both bounds: any value is
        // below double.MaxValue and above double.MinValue.
        MinValue = double.MaxValue;
        MaxValue = double.MinValue;
        _oxyRealTimePoints = new List<DataPoint>();
        _avgValue = 0.0;
        _valueCount = 0;
        RecordedValues = new SimplifiedDataSeries(0.01);
        oxyStopWatch = new Stopwatch();
    }

    public string DeviceName
    {
        get
        {
            return _deviceName;
        }
        private set
        {
            SetReference<string>(ref _deviceName, value, null, "DeviceName");
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
        private set
        {
            SetField<string>(ref _name, value, null, "Name");
        }
    }

    public double Value
    {
        get
        {
            return _value;
        }
        private set
        {
            SetStruct<double>(ref _value, value, new string[]
            {
                "ValueStr"
            }, "Value");
        }
    }

    public bool IsAvailable
    {
        get
        {
            return isAvailable;
        }
        private set
        {
            isAvailable = value;
        }
    }

	public DeviceType DeviceType
	{
		get
		{
			return devicetype;
		}
		set
		{
			devicetype = value;
		}
	}

	public ReadingLocationEnum ReadingLocation
	{
		get
		{
			return readingLocation;
		}
		set
		{
			readingLocation = value;
		}
	}

	public SensorLocationEnum SubLocation
	{
		get
		{
			return subLocation;
		}
		set
		{
			subLocation = value;
		}
	}

    public RawHardwareRecord SensorReadResult
    {
        get
        {
            return _sensorReadResult;
        }
    }

	public int LocationIndex
	{
		get
		{
			return locationIndex;
		}
		set
		{
			locationIndex = value;
		}
	}

	public int LocationIndex2
	{
		get
		{
			return locationIndex2;
		}
		set
		{
			locationIndex2 = value;
		}
	}

	public int SensorId
	{
		get
		{
			return sensorId;
		}
		private set
		{
			sensorId = value;
		}
	}

	public int Index
	{
		get
		{
			return sensorIndex;
		}
		private set
		{
			sensorIndex = value;
		}
	}

    /// <summary>
    /// Returns a copy taken under the same lock AddOxyDataPoint uses, so callers can enumerate it
    /// while new readings arrive.
    /// </summary>
    public List<DataPoint> OxyRealTimePoints
    {
        get
        {
            lock (_oxyRealTimePoints)
            {
                return _oxyRealTimePoints.ToList();
            }
        }
    }

    public SimplifiedDataSeries RecordedValues { get; }

    public double MinValue
    {
        get
        {
            return _minValue;
        }
        private set
        {
            SetStruct<double>(ref _minValue, value, new string[]
            {
                "MinValueStr"
            }, "MinValue");
        }
    }
    
    public double MaxValue
    {
        get
        {
            return _maxValue;
        }
        private set
        {
            SetStruct<double>(ref _maxValue, value, new string[]
            {
                "MaxValueStr"
            }, "MaxValue");
        }
    }

    public double AvgValue
    {
        get
        {
            return _avgValue;
        }
        private set
        {
            SetStruct<double>(ref _avgValue, value, new string[]
            {
                "AvgValueStr"
            }, "AvgValue");
        }
    }

    public bool IsEnabled
    {
        get
        {
            return _isEnabled;
        }
        set
        {
            if (SetStruct<bool>(ref _isEnabled, value, null, "IsEnabled"))
            {
                // The delegate is copied to a local first, so a handler removed on another thread
                // cannot leave a null between the check and the call.
                EventHandler<EventArgs> isEnabledChanged = _isEnabledChanged;
                isEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public bool IsWheaSensor
    {
        get { return _isWheaSensor; }
        set { SetStruct<bool>(ref _isWheaSensor, value, null, "IsWheaSensor"); }
    }

    public double LastUpdateTime
    {
        get
        {
            return thisOxyUpdateTime;
        }
        private set
        {
            thisOxyUpdateTime = value;
        }
    }

    /// <summary>
    /// The ids and the reading kind are stored before HasValues because that call builds its query
    /// from them. If the first read fails, nothing is classified and the stopwatch stays stopped.
    /// Passing ReadingTypeEnum.None throws inside HasValues before GetSensorType is reached.
    /// </summary>
    public void Initialize(int sensorId, int index, HardwareComponent component, ReadingTypeEnum readingType)
    {
        SensorId = sensorId;
        Index = index;
        ThisInfoType = readingType;
        bool flag = HasValues();
        if (!flag)
        {
            isAvailable = false;
            return;
        }
        // The first live point was already added by HasValues at X = WindowSeconds(). The
        // stopwatch starts only now, so later points are timed from this moment.
        oxyStopWatch.Start();
        SensorClass = GetSensorType(ThisInfoType);
        DeviceType = GetDeviceType(_sensorReadResult.details.Component.Group);
        ReadingLocation = _sensorReadResult.details.Reading.Group;
        Location = _sensorReadResult.details.Component.Group;
        SubLocation = _sensorReadResult.details.Component.SubGroup;
        DeviceName = _sensorReadResult.details.Component.GetName();
        Name = _sensorReadResult.details.Reading.GetName();
        LocationIndex = _sensorReadResult.details.Reading.GroupIndex;
        LocationIndex2 = _sensorReadResult.details.Reading.Group2Index;
        // Unit was set by the read above. The provider's "[NO_UNIT]" becomes "YesNo" in
        // GetConvertedMissingUnits, which marks the sensor as a toggle.
        isToggle = Unit == "YesNo";
        InitSensorBelongingCategories(component);
    }

    /// <summary>
    /// Rescales the current value, and the statistics and live points gathered so far, to a
    /// percentage of maxValue. For example, 2048 against 8192 gives 25. The flag makes HasValues
    /// keep that scale for every later reading.
    /// </summary>
    public void ShowAsPercentageOf(double maxValue)
    {
        UpdatePowerToTdpPercentage = true;
        MaxPowerValue = maxValue;
        Unit = "% (TDP)";
        Value = (Value / MaxPowerValue) * 100;

        // Statistics and graph points taken so far are rescaled to the same percentage base.
        if (_valueCount > 0)
        {
            MinValue = (MinValue / MaxPowerValue) * 100;
            MaxValue = (MaxValue / MaxPowerValue) * 100;
            AvgValue = (_avgValue / MaxPowerValue) * 100;
        }

        lock (_oxyRealTimePoints)
        {
            for (var i = 0; i < _oxyRealTimePoints.Count; i++)
            {
                _oxyRealTimePoints[i] = new DataPoint(_oxyRealTimePoints[i].X, (_oxyRealTimePoints[i].Y / MaxPowerValue) * 100);
            }
        }
    }

    /// <summary>
    /// Only Usage and Other sensors get a further class. Usage is checked first, so a sensor that
    /// InitOtherReadings moves to Usage does not also pass through InitNormalUsageReadings.
    /// </summary>
    private void InitSensorBelongingCategories(HardwareComponent component)
    {
        if (SensorClass == SensorClass.Usage)
        {
            InitNormalUsageReadings();
        }

        if (SensorClass == SensorClass.Other)
        {
            InitOtherReadings(component);
        }
    }

    /// <summary>
    /// The checks run in order and the first match wins. The name test for "Threedimensional" is
    /// case-sensitive, while the other name tests upper-case the name first.
    /// </summary>
    private void InitNormalUsageReadings()
    {
        if (DeviceType == DeviceType.Cpu
            && Name.ToUpperInvariant().Contains("OVERALL"))
        {
            UsageClass = "CPU Util Overall";
            return;
        }

        if (DeviceType == DeviceType.Gpu
            && ReadingLocation == ReadingLocationEnum.GpuCore
            && Location == SensorLocationEnum.Gpu
            && !Name.Contains("Threedimensional"))
        {
            UsageClass = "GPU Util Overall";
            return;
        }

        if (DeviceType == DeviceType.Gpu
            && ReadingLocation == ReadingLocationEnum.Memory
            && Location == SensorLocationEnum.Gpu)
        {
            UsageClass = "GPU Mem Util";
            return;
        }

        // A CPU-grouped reading whose name mentions GPU memory is moved to the GPU and counted as
        // overall GPU utilisation.
        if (DeviceType == DeviceType.Cpu
            && Name.ToUpperInvariant().Contains("GPU MEMORY"))
        {
            DeviceType = DeviceType.Gpu;
            ReadingLocation = ReadingLocationEnum.GpuCore;
            UsageClass = "GPU Util Overall";
            return;
        }
    }

    /// <summary>
    /// The checks run in order and the first match returns. Throttle readings become enabled Usage
    /// sensors. Error-count readings of the hardware error device are flagged as WHEA and enabled.
    /// D3D or GPU memory readings are moved to GPU memory usage.
    /// </summary>
    private void InitOtherReadings(HardwareComponent component)
    {
        if (Name.ToUpperInvariant().Contains("THROTTLE"))
        {
            IsEnabled = true; // make it enabled by default
            SensorClass = SensorClass.Usage;
            UsageClass = "Throttling";
            return;
        }

        if (DeviceName.ToUpperInvariant().Contains("WINDOWS HARDWARE ERROR ARCHITECTURE")
            && Name.ToUpperInvariant().Contains("OCCURRED"))
        {
            IsWheaSensor = true;
            IsEnabled = true;
            return;
        }

        if ((DeviceType == DeviceType.Gpu && Name.ToUpperInvariant().Contains("D3D"))
            || (DeviceType == DeviceType.Cpu && Name.ToUpperInvariant().Contains("GPU MEMORY")))
        {
            DeviceType = DeviceType.Gpu;
            SensorClass = SensorClass.Usage;
            ReadingLocation = ReadingLocationEnum.Memory;

            // A unit already reading "% (TDP)" means the values are percentages already, so no
            // conversion is needed.
            if (Unit == "% (TDP)")
            {
                UsageClass = "GPU Mem Util";
                return;
            } 
            else
            {
                // The amount is in megabytes. If it cannot be found (a negative result), the
                // device, class and location changes above still stand, but UsageClass is left
                // unset.
                double dedicatedGpuMemMbyte = FindGpuDedicatedMemoryAmount(DeviceName, component);
                if (dedicatedGpuMemMbyte >= 0)
                {
                    ShowAsPercentageOf(dedicatedGpuMemMbyte);
                    UsageClass = "GPU Mem Util";
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Searches the first component found under "GPU". It prefers the child whose text equals
    /// deviceName and falls back to the first child mentioning RADEON or PRO. Then it reads the
    /// "Dedicated Memory" property of the "Graphics Processor" section. Returns -1 when any step
    /// finds nothing.
    /// </summary>
    private double FindGpuDedicatedMemoryAmount(string deviceName, HardwareComponent component)
    {
        var hwInfoTempComponents = component.FindByName("GPU");
        if (!hwInfoTempComponents.Any())
        {
            return -1;
        }
        
        var gpuComponent = hwInfoTempComponents[0].GetChildren()
            .FirstOrDefault(p => p.GetText() == deviceName);
        if (gpuComponent == null)
        {
            gpuComponent = hwInfoTempComponents[0].GetChildren()
                .FirstOrDefault(p => p.GetText().ToUpperInvariant().Contains("RADEON") || p.GetText().ToUpperInvariant().Contains("PRO"));
            if (gpuComponent == null)
            {
                return -1;
            }
        }

        HwInfoComponentSection properties = gpuComponent.GetSections()
            .FirstOrDefault(section => section.Name == "Graphics Processor");
        HwInfoComponentProperty dedicatedMemory = properties?.Properties
            .FirstOrDefault(p => p.Entry.ToUpperInvariant().Contains("DEDICATED MEMORY"));

        // parse content and return the value
        if (dedicatedMemory != null)
        {
            var memValue = ParsePrefixDoubleFromString(dedicatedMemory.Description);
            if (memValue < 0.0)
            {
                return -1.0;
            }

            // The second space-separated word is the unit. For example, "8 GB" gives 8 times 1024
            // = 8192, and "8192 MB" gives 8192. A missing or unknown unit leaves the number
            // unchanged.
            List<string> unitString = dedicatedMemory.Description.Split(' ').ToList();
            if (unitString.Count < 2)
            {
                return memValue;
            }

            string origUnitStr = unitString[1].ToUpperInvariant();
            if (origUnitStr.StartsWith("MB"))
            {
                return memValue;
            }

            if (origUnitStr.StartsWith("GB"))
            {
                return memValue * 1024.0;
            }

            if (origUnitStr.StartsWith("KB"))
            {
                return (memValue / 1024.0) / 1024.0;
            }

            return memValue;
        }

        return -1.0;
    }

    /// <summary>
    /// Takes the leading run of digits and dots and parses it as a number. Any failure, including an
    /// empty run, gives -1, which callers treat as "not found".
    /// </summary>
    private static double ParsePrefixDoubleFromString(string str)
    {
        try
        {
            string trimmedString = str.Trim();
            var intStr = new string(trimmedString.TakeWhile(x => char.IsDigit(x) || x == '.').ToArray());
            // The invariant culture makes '.' the decimal separator whatever the system locale. A
            // run such as "1.2.3" fails to parse and gives -1.
            return double.Parse(intStr, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// Performs one read and returns whether the reading was present. It also updates Value, Unit,
    /// the statistics and the live graph, so each call counts as one sample.
    /// </summary>
    public bool HasValues()
    {
        SensorReading query = GetPreparedQuery(ThisInfoType);

        _sensorReadResult = HwInfoProvider.GetData(query, SensorId, Index);

        IsAvailable = _sensorReadResult.isPresent;
        if (!IsAvailable)
        {
            // A missing reading shows 0 when the provider reported exactly 0, and NaN otherwise.
            // The statistics and the graph are left untouched.
            if (_sensorReadResult.measurement == 0.0)
            {
                Value = 0.0;
            }
            else
            {
                Value = double.NaN;
            }

            return false;
        }

        // After ShowAsPercentageOf, every reading is shown as a percentage of MaxPowerValue. For
        // example, 2048 against 8192 gives 25.
        if (UpdatePowerToTdpPercentage)
        {
            Unit = "% (TDP)";
            Value = (_sensorReadResult.measurement / MaxPowerValue) * 100;
        }
        else
        {
            // The provider's unit text goes through GetConvertedMissingUnits before use.
            Unit = GetConvertedMissingUnits(_sensorReadResult.ReadAsciiString());

            Value = _sensorReadResult.measurement;
        }

        if (MinValue > Value)
        {
            MinValue = Value;
        }

        if (MaxValue < Value)
        {
            MaxValue = Value;
        }

        // The first sample seeds the average on the field directly. Later samples keep a running
        // mean: an average of 10 over 2 samples plus a new 16 gives (20 + 16) / 3 = 12.
        if (_valueCount == 0)
        {
            _avgValue = Value;
        }
        else
        {
            AvgValue = (_avgValue * _valueCount + Value) / (_valueCount + 1);
        }

        _valueCount++;

        AddOxyDataPoint(Value);

        return true;
    }

    /// <summary>
    /// Builds a query that pairs the reading kind with one fixed sub-kind, such as an absolute
    /// temperature. None and unknown kinds throw ArgumentOutOfRangeException.
    /// </summary>
    private SensorReading GetPreparedQuery(ReadingTypeEnum thisInfoType)
    {
        SensorReading query = default;

        switch (thisInfoType)
        {
            case ReadingTypeEnum.None:
                throw new ArgumentOutOfRangeException();

            case ReadingTypeEnum.Temperature:
                query.ReadingType = ReadingTypeEnum.Temperature;
                query.Value.Temperature = TemperatureTypeEnum.Abs;
                break;

            case ReadingTypeEnum.Voltage:
                query.ReadingType = ReadingTypeEnum.Voltage;
                query.Value.Voltage = VoltageTypeEnum.Abs;
                break;

            case ReadingTypeEnum.Fan:
                query.ReadingType = ReadingTypeEnum.Fan;
                query.Value.Fan = FanTypeEnum.Standard;
                break;

            case ReadingTypeEnum.Current:
                query.ReadingType = ReadingTypeEnum.Current;
                query.Value.Current = CurrentTypeEnum.Consumption;
                break;

            case ReadingTypeEnum.Power:
                query.ReadingType = ReadingTypeEnum.Power;
                query.Value.Power = PowerTypeEnum.Consumption;
                break;

            case ReadingTypeEnum.Frequency:
                query.ReadingType = ReadingTypeEnum.Frequency;
                query.Value.Clock = ClockTypeEnum.Frequency;
                break;

            case ReadingTypeEnum.Usage:
                query.ReadingType = ReadingTypeEnum.Usage;
                query.Value.Usage = UsageTypeEnum.Utilization;
                break;

            case ReadingTypeEnum.Other:
                query.ReadingType = ReadingTypeEnum.Other;
                query.Value.Other = OtherTypeEnum.ErrorCount;
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        return query;
    }

    /// <summary>
    /// Points are appended in increasing X order. Pruning only runs once more than 3 points exist.
    /// It measures the window back from the newest existing point, before the new one is added.
    /// </summary>
    private void AddOxyDataPoint(double value)
    {
        lock (_oxyRealTimePoints)
        {
            if (_oxyRealTimePoints.Count == 0)
            {
                _oxyRealTimePoints.Add(new DataPoint(WindowSeconds(), value));
            }
            else
            {
                if (_oxyRealTimePoints.Count > 3)
                {
                    // The scan finds the last point older than the cutoff and removes everything
                    // before it, so one point just outside the window remains. For example, with
                    // the last X at 250 the cutoff is 150, and points at 100, 140, 148 and 152
                    // give index 2: 100 and 140 are removed and 148 is kept.
                    var tooOld = _oxyRealTimePoints.Last().X - WindowSeconds();

                    int firstWithDate = -1;
                    for (var i = 0; i < _oxyRealTimePoints.Count; i++)
                    {
                        if (_oxyRealTimePoints[i].X >= tooOld)
                        {
                            break;
                        }

                        firstWithDate = i;
                    }

                    if (firstWithDate > 0)
                    {
                        _oxyRealTimePoints.RemoveRange(0, firstWithDate);
                    }
                }

                // Elapsed milliseconds are turned into seconds and offset by the window width,
                // matching the X of the first point.
                thisOxyUpdateTime = oxyStopWatch.ElapsedMilliseconds / 1000d;
                _oxyRealTimePoints.Add(new DataPoint(WindowSeconds() + thisOxyUpdateTime, value));
            }
        }
    }

    /// <summary>
    /// Maps two provider unit codes to display units. Any other unit passes through unchanged.
    /// </summary>
    private string GetConvertedMissingUnits(string unit)
    {
        return unit switch
        {
            "VRPU" => "%",
            "[NO_UNIT]" => "YesNo",
            _ => unit,
        };
    }

    /// <summary>
    /// Mobo and Chipset both map to the motherboard. Any location not listed maps to
    /// DeviceType.Other.
    /// </summary>
    private DeviceType GetDeviceType(SensorLocationEnum sensorLocation)
    {
        return sensorLocation switch
        {
            SensorLocationEnum.Cpu => DeviceType.Cpu,
            SensorLocationEnum.Mobo => DeviceType.Motherboard,
            SensorLocationEnum.Gpu => DeviceType.Gpu,
            SensorLocationEnum.Chipset => DeviceType.Motherboard,
            SensorLocationEnum.Disk => DeviceType.Storage,
            SensorLocationEnum.Memory => DeviceType.Memory,
            _ => DeviceType.Other,
        };
    }

    private SensorClass GetSensorType(ReadingTypeEnum readingType)
    {
        return readingType switch
        {
            ReadingTypeEnum.None => SensorClass.Other,
            ReadingTypeEnum.Temperature => SensorClass.Temperature,
            ReadingTypeEnum.Voltage => SensorClass.Voltage,
            ReadingTypeEnum.Fan => SensorClass.Fan,
            ReadingTypeEnum.Current => SensorClass.Current,
            ReadingTypeEnum.Power => SensorClass.Power,
            ReadingTypeEnum.Frequency => SensorClass.Frequency,
            ReadingTypeEnum.Usage => SensorClass.Usage,
            ReadingTypeEnum.Other => SensorClass.Other,
            _ => throw new ArgumentOutOfRangeException(nameof(readingType), readingType, null),
        };
    }
    
    /// <summary>
    /// Stores the current Value, as of the last HasValues call, at the given time. Nothing new is
    /// read here.
    /// </summary>
    public void RecordValue(double time)
    {
        RecordedValues.AddPoint(time, Value);
    }

    public void FinishRecording(double time)
    {
        RecordedValues.Finish(time, Value);
    }

    public void ResetValues()
    {
        RecordedValues.Clear2();
    }

    /// <summary>
    /// This and the next reset restart the bound from the current value, not from the construction
    /// extremes.
    /// </summary>
    public void ResetMinValue()
    {
        MinValue = Value;
    }

    public void ResetMaxValue()
    {
        MaxValue = Value;
    }

    /// <summary>
    /// The count becomes 1, so the next sample is averaged against the current value with equal
    /// weight.
    /// </summary>
    public void ResetAvgValue()
    {
        AvgValue = Value;
        _valueCount = 1;
    }

    /// <summary>
    /// Builds the ranked series from everything recorded, using the current Unit and Formatter. If
    /// the unit was switched to a percentage mid-recording, the label follows the new unit.
    /// </summary>
    public RankValues CreateRecordedSeries()
    {
        return RecordedValues.CreateRange(Unit, Formatter);
    }

    public RankValues CreateRecordedSeries(int first, int last)
    {
        return RecordedValues.CreateRange(first, last, Unit, Formatter);
    }

    /// <summary>
    /// Lock-free combine: it reads the delegate, builds the combined one, and stores it only if the
    /// field is unchanged. Otherwise it retries with the value another thread wrote.
    /// </summary>
    public void AddValueChangedHandler(EventHandler<EventArgs> handler)
    {
        EventHandler<EventArgs> current = _isEnabledChanged;
        EventHandler<EventArgs> expected;
        do
        {
            expected = current;
            EventHandler<EventArgs> updated = (EventHandler<EventArgs>)Delegate.Combine(expected, handler);
            current = Interlocked.CompareExchange(ref _isEnabledChanged, updated, expected);
        }
        while (!ReferenceEquals(current, expected));
    }

    /// <summary>
    /// Same compare-exchange retry as AddValueChangedHandler, but removes the handler. Removing one
    /// that was never added leaves the list unchanged.
    /// </summary>
    public void RemoveValueChangedHandler(EventHandler<EventArgs> handler)
    {
        EventHandler<EventArgs> current = _isEnabledChanged;
        EventHandler<EventArgs> expected;
        do
        {
            expected = current;
            EventHandler<EventArgs> updated = (EventHandler<EventArgs>)Delegate.Remove(expected, handler);
            current = Interlocked.CompareExchange(ref _isEnabledChanged, updated, expected);
        }
        while (!ReferenceEquals(current, expected));
    }
}
