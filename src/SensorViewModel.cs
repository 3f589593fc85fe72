/*
 * Wraps one hardware sensor reading. Each IsRecording call queries the fan-control provider with
 * the reading type, sensor id and index, stores the value, updates the running min, max and mean,
 * and appends a point to a time-windowed graph list. AddReading sets those keys and takes a first
 * reading. Only if that reading is valid does it copy device and reading metadata from the read
 * result and classify the sensor, which can move VRAM readings to GPU memory and rescale them to a
 * percentage of dedicated VRAM found in the hardware tree. UpdateValue switches to percentage
 * mode, which later readings keep, and logging goes through a ValueRecorder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using OxyPlot;

public sealed class SensorViewModel : SensorItemViewModel, ISensorData, ISensor, IEditableObject, INotifyPropertyChanged
{
    private readonly IFanControlProvider _sysInfo;
    private ReadingTypeEnum _readingType;

    private double _minValue;

    private double _maxValue;

    private double _avgValue;
    private int _readingNumber;
    private bool _isEnabled;
    private double _value;
    private string _deviceName;
    private string _name;
    private SensorReadOutcome _sensorReadResult;
    /// <summary>
    /// Graph points; every access shown here locks on the list itself.
    /// </summary>
    private readonly List<DataPoint> _oxyRealTimePoints;
    private bool _useCustomPercentage;
    private double _customPercentage;
    private bool _isAvailable;
    private DeviceType _deviceType;
    private ReadingLocationEnum _readingLocation;
    private SensorLocationEnum _subLocation;
    private int _locationIndex;
    private int _locationIndex2;
    private int _sensorId;
    private int _index;
    private readonly ValueRecorder _recordedValues;
    /// <summary>
    /// Started on the first valid AddReading; its elapsed seconds place each graph point after the
    /// first on the X axis.
    /// </summary>
    private Stopwatch _stopwatch;

    private double _lastUpdateTime;
    private bool _isWheaSensor;

    public List<DataPoint> OxyRealTimePoints
    {
        get
        {
            // Returns a copy taken under the lock, so callers can enumerate it while readings keep
            // adding and trimming points.
            lock (_oxyRealTimePoints)
            {
                return _oxyRealTimePoints.ToList();
            }
        }
    }

    public ValueRecorder RecordedValues => _recordedValues;

    public double MinValue
    {
        get => _minValue;
        private set => SetProperty(ref _minValue, value, new[] { nameof(MinValueStr) }, nameof(MinValue));
    }

    public double MaxValue
    {
        get => _maxValue;
        private set => SetProperty(ref _maxValue, value, new[] { nameof(MaxValueStr) }, nameof(MaxValue));
    }

    public double AvgValue
    {
        get => _avgValue;
        private set => SetProperty(ref _avgValue, value, new[] { nameof(AvgValueStr) }, nameof(AvgValue));
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (!SetProperty(ref _isEnabled, value, null, nameof(IsEnabled)))
            {
                return;
            }

            // Raised only when the value actually changed, since SetProperty returns false
            // otherwise.
            IsEnabledChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public bool IsWheaSensor
    {
        get => _isWheaSensor;
        set => SetProperty(ref _isWheaSensor, value, null, nameof(IsWheaSensor));
    }

    /// <summary>
    /// Written by AddToRealTimeGraph without change notification; it holds the seconds since the
    /// stopwatch started, taken at the latest graph point.
    /// </summary>
    public double LastUpdateTime
    {
        get => _lastUpdateTime;
        private set => _lastUpdateTime = value;
    }

    /// <summary>
    /// Graph window length in seconds; it also offsets every X value, so the first point sits at X
    /// = 100.
    /// </summary>
    public static double WindowSeconds()
    {
        return 100;
    }

    public string DeviceName
    {
        get => _deviceName;
        private set => SetPropertyAndNotify(ref _deviceName, value, null, nameof(DeviceName));
    }

    public string Name
    {
        get => _name;
        private set => SetPropertyValue(ref _name, value, null, nameof(Name));
    }

    public double Value
    {
        get => _value;
        private set => SetProperty(ref _value, value, new[] { nameof(ValueStr) }, nameof(Value));
    }

    public bool IsAvailable
    {
        get => _isAvailable;
        private set => _isAvailable = value;
    }

    public DeviceType DeviceType
    {
        get => _deviceType;
        set => _deviceType = value;
    }

    public ReadingLocationEnum ReadingLocation
    {
        get => _readingLocation;
        set => _readingLocation = value;
    }

    public bool IsYesNo => isBooleanSensor;

    public string ValueStr => FormatValue(Value);

    /// <summary>
    /// Boolean sensors show no statistics text.
    /// </summary>
    public string MinValueStr => isBooleanSensor ? string.Empty : FormatValue(MinValue);

    public string MaxValueStr => isBooleanSensor ? string.Empty : FormatValue(MaxValue);

    public string AvgValueStr => isBooleanSensor ? string.Empty : FormatValue(AvgValue);

    public SensorLocationEnum SubLocation
    {
        get => _subLocation;
        set => _subLocation = value;
    }

    public SensorReadOutcome SensorReadResult => _sensorReadResult;

    public int LocationIndex
    {
        get => _locationIndex;
        set => _locationIndex = value;
    }

    public int LocationIndex2
    {
        get => _locationIndex2;
        set => _locationIndex2 = value;
    }

    public int SensorId
    {
        get => _sensorId;
        private set => _sensorId  = value;
    }

    public int Index
    {
        get => _index;
        private set => _index = value;
    }

    public SensorViewModel(IFanControlProvider sysInfo, ILocalizationService localizationService) : base(localizationService)
    {
        _sysInfo = sysInfo;
        _useCustomPercentage = false;
        _customPercentage = 0;
        // Extreme starting values make the first valid reading replace both min and max;
        // double.MinValue is the most negative double.
        MinValue = double.MaxValue;
        MaxValue = double.MinValue;
        _oxyRealTimePoints = new List<DataPoint>();
        _avgValue = 0;
        _readingNumber = 0;
        _recordedValues = new ValueRecorder(0.01);
        _stopwatch = new Stopwatch();
    }

    public void AddReading(int sensorId, int index, HwInfoTreeNode sensor, ReadingTypeEnum readingTypeEnum)
    {
        // SensorId, Index and the reading type must be set before IsRecording, which queries the
        // provider with them.
        _sensorId   = sensorId;
        Index       = index;
        _readingType = readingTypeEnum;

        if (!IsRecording())
        {
            IsAvailable = false;
            return;
        }

        // The stopwatch starts after the first reading, so that point sits at X = 100 and later
        // ones at 100 plus elapsed seconds; Start on a running stopwatch leaves it running.
        _stopwatch.Start();

        SensorClass          = GetSensorClass(_readingType);
        DeviceType           = GetDeviceType(_sensorReadResult.HwInfoDeviceEntry.hwSensor.l);
        ReadingLocation      = _sensorReadResult.HwInfoDeviceEntry.hwReading.hw;
        Location             = _sensorReadResult.HwInfoDeviceEntry.hwSensor.l;
        SubLocation          = _sensorReadResult.HwInfoDeviceEntry.hwSensor.sl;
        DeviceName           = _sensorReadResult.HwInfoDeviceEntry.hwSensor.GetDeviceName();
        Name                 = _sensorReadResult.HwInfoDeviceEntry.hwReading.GetName();
        LocationIndex        = _sensorReadResult.HwInfoDeviceEntry.hwReading.lidx;
        LocationIndex2       = _sensorReadResult.HwInfoDeviceEntry.hwReading.lidx2;
        // Unit was set by IsRecording, so the boolean check must follow it; GetUnitStr passes
        // YesNo through unchanged.
        isBooleanSensor      = Unit == "YesNo";

        // Classification runs last because it reads the Name, DeviceName, DeviceType,
        // ReadingLocation, Location and Unit set above.
        CheckIfIsUsageSensor(sensor);
    }

    public void UpdateValue(double customPercentage)
    {
        _useCustomPercentage      =      true;
        _customPercentage         = customPercentage;
        Unit                      = "SensorUnit_Usage";
        // Turns the value into a percentage of customPercentage: with 8192 as the base, a reading
        // of 2048 becomes 25. IsRecording applies the same scaling to later readings.
        Value                     = Value / _customPercentage * 100;

        // Statistics and graph points taken so far are rescaled to the same percentage base.
        if (_readingNumber > 0)
        {
            MinValue = MinValue / _customPercentage * 100;
            MaxValue = MaxValue / _customPercentage * 100;
            // The mean is rescaled from the field, then written through the property so
            // AvgValueStr is notified.
            AvgValue = _avgValue / _customPercentage * 100;
        }

        lock (_oxyRealTimePoints)
        {
            for (int i = 0; i < _oxyRealTimePoints.Count; i ++)
            {
                // Each point is rebuilt with the same X and a scaled Y.
                _oxyRealTimePoints[i] = new DataPoint(_oxyRealTimePoints[i].X, _oxyRealTimePoints[i].Y / _customPercentage * 100);
            }
        }
    }

    private void CheckIfIsUsageSensor(HwInfoTreeNode sensor)
    {
        // The two checks run in this order, so a sensor moved from Other to Usage by
        // CheckIfIsWheaSensor does not go through CheckForCpuSsdSensors.
        if (SensorClass == SensorClass.Usage)
        {
            CheckForCpuSsdSensors();
        }

        if (SensorClass == SensorClass.Other)
        {
            CheckIfIsWheaSensor(sensor);
        }
    }

    private void CheckForCpuSsdSensors()
    {
        // Only the first matching branch sets UsageClass, and a CPU reading whose name holds
        // DEDICATED VRAM is moved to the GPU core. Name tests ignore case, except the Controller
        // test.
        if (   DeviceType               == DeviceType.Cpu
            && Name.ToUpperInvariant().Contains("IO LOAD"))
        {
            UsageClass = "SdSsd";
        }
        else if (   DeviceType          == DeviceType.Gpu
                 && ReadingLocation     == ReadingLocationEnum.GpuCore
                 && Location            == SensorLocationEnum.Gpu
                 && Name.Contains("Controller") == false)
        {
            UsageClass = "GpuCore";
        }
        else if (   DeviceType          == DeviceType.Gpu 
                 && ReadingLocation     == ReadingLocationEnum.Memory
                 && Location            == SensorLocationEnum.Gpu)
        {
            UsageClass = "GpuMemory";
        }
        else if (   DeviceType          == DeviceType.Cpu
                 && Name.ToUpperInvariant().Contains("DEDICATED VRAM"))
        {
            DeviceType = DeviceType.Gpu;
            ReadingLocation = ReadingLocationEnum.GpuCore;
            UsageClass = "GpuCore";
        }
    }

    private void CheckIfIsWheaSensor(HwInfoTreeNode sensor)
    {
        // Hardware-error counters become enabled usage sensors. Readings matched by the next
        // device-name and name pair are flagged with IsWheaSensor and enabled.
        if (Name.ToUpperInvariant().Contains("HARDWARE ERRORS"))
        {
            IsEnabled           = true;
            SensorClass         = SensorClass.Usage;
            UsageClass          = "HardwareErrors";
        }
        else if (   DeviceName.ToUpperInvariant().Contains("MICROSOFT") 
                 && Name.ToUpperInvariant().Contains("NUMBER OF REPORTED"))
        {
            IsWheaSensor = true;
            IsEnabled    = true;
        }
        else if (   DeviceType      == DeviceType.Gpu 
                 && Name.ToUpperInvariant().Contains("DEDICATED VRAM USAGE") 
                 || DeviceType      == DeviceType.Cpu 
                 && Name.ToUpperInvariant().Contains("DEDICATED VRAM USAGE"))
        {
            // The condition above matches, since && binds tighter than ||, a GPU or CPU device
            // whose name contains DEDICATED VRAM USAGE in any case; either one is moved to GPU
            // memory usage.
            DeviceType      = DeviceType.Gpu;
            SensorClass     = SensorClass.Usage;
            ReadingLocation = ReadingLocationEnum.Memory;

            // A reading already in usage units only needs its class; otherwise the value is
            // converted to a percentage of dedicated VRAM. If no size is found, the sensor stays
            // in the Usage class with no UsageClass set here.
            if (Unit == "SensorUnit_Usage")
            {
                UsageClass = "GpuMemory";
            }
            else
            {
                double dedicatedMemory = GetDedicatedVramSizeFromHwInfo(DeviceName, sensor);

                if (dedicatedMemory >= 0)
                {
                    UpdateValue(dedicatedMemory);
                    UsageClass = "GpuMemory";
                }
            }
        }
    }

    private double GetDedicatedVramSizeFromHwInfo(string gpuName, HwInfoTreeNode sensor)
    {
        // Searches the hardware tree from the passed node; -1 means no size was found, and the
        // caller then skips the conversion.
        List<HwInfoTreeNode> gpuNodes = sensor.FindNodesByName("GPU");
        if (gpuNodes.Count == 0)
        {
            return -1;
        }

        // First tries the child of the first GPU node whose text equals the sensor's device name
        // exactly.
        HwInfoTreeNode gpuEntry = gpuNodes[0].GetChildren().FirstOrDefault(gpu => gpu.GetText() == gpuName);
        if (gpuEntry == null)
        {
            // If we don't find the GPU entry by name (which happens when the user has
            // renamed the GPU), pick the first GPU and then look for an entry labeled
            // "adapter" or "controller".
            gpuEntry = gpuNodes[0].GetChildren()
                             .FirstOrDefault(gpu => gpu.GetText().ToUpperInvariant().Contains("ADAPTER")
                                                    || gpu.GetText().ToUpperInvariant().Contains("CONTROLLER"));
            if (gpuEntry == null)
            {
                return -1;
            }
        }

        // The size comes from the first property in the PCI section whose entry contains DEDICATED
        // in any case; a missing section makes dedicatedMemSize null and the result -1.
        HwInfoComponentSection gpuSection
                = gpuEntry.GetSections().FirstOrDefault(section => section.Name == "PCI");
        HwInfoComponentProperty dedicatedMemSize
                = gpuSection?.Properties.FirstOrDefault(gpuProperty => gpuProperty.Entry.ToUpperInvariant().Contains("DEDICATED"));
        if (dedicatedMemSize != null)
        {
            double dedicatedSize = ConvertDedicatedVramStringToNumber(dedicatedMemSize.Description);

            if (dedicatedSize < 0)
            {
                return -1;
            }

            // The second space-separated word gives the unit, and the result is scaled to
            // megabytes: 8 GB gives 8192, 524288 KB gives 512, and 4096 MB or a bare number is
            // returned unchanged.
            List<string> splittedDesc = dedicatedMemSize.Description.Split(' ').ToList();
            if (splittedDesc.Count < 2)
            {
                return dedicatedSize;
            }

            string orderOfMagnitude = splittedDesc[1].ToUpperInvariant();

            if (orderOfMagnitude.StartsWith("K"))
            {
                return dedicatedSize / 1024.0;
            }

            if (orderOfMagnitude.StartsWith("B"))
            {
                return dedicatedSize / 1024.0 / 1024.0;
            }

            if (orderOfMagnitude.StartsWith("G"))
            {
                return dedicatedSize * 1024.0;
            }

            return dedicatedSize;
        }

        return -1;
    }

    /// <summary>
    /// Parses the leading run of digits and dots as a number; on any failure the result is -1.
    /// </summary>
    private static double ConvertDedicatedVramStringToNumber(string text)
    {
        double vramInMb;
        try
        {
            // An empty run or a lone dot makes double.Parse throw, which yields -1.
            vramInMb = double.Parse(new string(text.Trim().TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()), System.Globalization.CultureInfo.InvariantCulture);
        }
        catch
        {
            vramInMb = -1;
        }

        return vramInMb;
    }

    public bool IsRecording()
    {
        // The request depends only on the reading type; the provider answer also carries the
        // device entry that AddReading reads metadata from.
        SensorReading reading = CreateSensorReading(_readingType);

        _sensorReadResult = _sysInfo.Query(reading, SensorId, Index);
        IsAvailable = _sensorReadResult.IsValid;

        if (!IsAvailable)
        {
            // An invalid read shows 0 if the provider returned 0 and NaN otherwise, and leaves the
            // statistics and graph untouched.
            if (_sensorReadResult.Value == 0)
            {
                Value = 0;
            }
            else
            {
                Value = double.NaN;
            }

            return false;
        }

        // Percentage mode, set by UpdateValue, overrides the provider's unit.
        if (_useCustomPercentage)
        {
            Unit    = "SensorUnit_Usage";
            Value   = _sensorReadResult.Value / _customPercentage * 100;
        }
        else
        {
            Unit    = GetUnitStr(_sensorReadResult.GetUnit());
            Value   = _sensorReadResult.Value;
        }

        if (MinValue > Value)
        {
            MinValue = Value;
        }

        if (MaxValue < Value)
        {
            MaxValue = Value;
        }

        if (_readingNumber == 0)
        {
            // The first reading seeds the mean through the field, without notifying AvgValue.
            _avgValue = Value;
        }
        else
        {
            // Running mean over all readings: a mean of 10 after 2 readings and a new value of 16
            // give (20 + 16) / 3 = 12.
            AvgValue = ((_avgValue * _readingNumber) + Value) / (_readingNumber + 1);
        }

        _readingNumber ++;

        AddToRealTimeGraph(Value);

        return true;
    }

    private SensorReading CreateSensorReading(ReadingTypeEnum readingTypeEnum)
    {
        // Each supported type fills its own subtype field of a default struct. None and unlisted
        // values throw ArgumentOutOfRangeException, though GetSensorClass maps None to Other.
        SensorReading reading = default(SensorReading);

        switch (readingTypeEnum)
        {
            case ReadingTypeEnum.Temperature:
                reading.ReadingType                = ReadingTypeEnum.Temperature;
                reading.TypeValue.TemperatureType  = TemperatureTypeEnum.Abs;
                break;

            case ReadingTypeEnum.Voltage:
                reading.ReadingType                = ReadingTypeEnum.Voltage;
                reading.TypeValue.VoltageType      = VoltageTypeEnum.Abs;
                break;

            case ReadingTypeEnum.Fan:
                reading.ReadingType                = ReadingTypeEnum.Fan;
                reading.TypeValue.FanType          = FanTypeEnum.Standard;
                break;

            case ReadingTypeEnum.Current:
                reading.ReadingType                = ReadingTypeEnum.Current;
                reading.TypeValue.CurrentType      = CurrentTypeEnum.Consumption;
                break;

            case ReadingTypeEnum.Power:
                reading.ReadingType                = ReadingTypeEnum.Power;
                reading.TypeValue.PowerType        = PowerTypeEnum.Consumption;
                break;

            case ReadingTypeEnum.Frequency:
                reading.ReadingType                = ReadingTypeEnum.Frequency;
                reading.TypeValue.ClockType        = ClockTypeEnum.Frequency;
                break;

            case ReadingTypeEnum.Usage:
                reading.ReadingType                = ReadingTypeEnum.Usage;
                reading.TypeValue.UsageType        = UsageTypeEnum.Utilization;
                break;

            case ReadingTypeEnum.Other:
                reading.ReadingType                = ReadingTypeEnum.Other;
                reading.TypeValue.OtherType        = OtherTypeEnum.ErrorCount;
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        return reading;
    }

    private void AddToRealTimeGraph(double val)
    {
        lock (_oxyRealTimePoints)
        {
            // The first point goes at X = 100, with no elapsed time added.
            if (_oxyRealTimePoints.Count == 0)
            {
                _oxyRealTimePoints.Add(new DataPoint(WindowSeconds(), val));
            }
            else
            {
                if (_oxyRealTimePoints.Count > 3)
                {
                    // Trimming uses the newest X before the new point is added and runs only with
                    // more than three points. lastIndexToRemove is the last index older than the
                    // window start, and RemoveRange drops only the points before it, so one point
                    // older than the window stays. With X values 100, 130, 160, 190, 220, 250 the
                    // start is 150, the index is 1, and only the point at 100 is removed.
                    double diff = _oxyRealTimePoints.Last().X - WindowSeconds();
                    int lastIndexToRemove = -1;

                    for (int i = 0; i < _oxyRealTimePoints.Count; i ++)
                    {
                        if (_oxyRealTimePoints[i].X >= diff)
                        {
                            break;
                        }

                        lastIndexToRemove = i;
                    }

                    // An index of 0 removes nothing, since then only one point is older than the
                    // window.
                    if (lastIndexToRemove > 0)
                    {
                        _oxyRealTimePoints.RemoveRange(0, lastIndexToRemove);
                    }
                }

                _lastUpdateTime = _stopwatch.ElapsedMilliseconds / 1000.0;
                _oxyRealTimePoints.Add(new DataPoint(WindowSeconds() + _lastUpdateTime, val));
            }
        }
    }

    private string GetUnitStr(string units)
    {
        // Only C and F map to localization keys; every other unit string is returned as is.
        switch (units)
        {
            case "C":
                return "SensorUnit_C";

            case "F":
                return "SensorUnit_F";

            default:
                return units;
        }
    }

    public void RecordValue(double time)
    {
        // Logs the current Value at the time the caller passes; UpdateAverage and ResetSensorValue
        // also delegate to the same recorder.
        RecordedValues.AddValue(time, Value);
    }

    public void UpdateAverage(double time)
    {
        RecordedValues.UpdateAverage(time, Value);
    }

    public void ResetSensorValue()
    {
        RecordedValues.Reset();
    }

    private DeviceType GetDeviceType(SensorLocationEnum locationEnum)
    {
        // Both Mobo and Chipset give Motherboard; unlisted locations give Other.
        switch (locationEnum)
        {
            case SensorLocationEnum.Cpu:
                return DeviceType.Cpu;

            case SensorLocationEnum.Mobo:
                return DeviceType.Motherboard;

            case SensorLocationEnum.Gpu:
                return DeviceType.Gpu;

            case SensorLocationEnum.Chipset:
                return DeviceType.Motherboard;

            case SensorLocationEnum.Disk:
                return DeviceType.Storage;

            case SensorLocationEnum.Memory:
                return DeviceType.Memory;

            default:
                return DeviceType.Other;
        }
    }

    private SensorClass GetSensorClass(ReadingTypeEnum readingTypeEnum)
    {
        switch (readingTypeEnum)
        {
            case ReadingTypeEnum.None:
                return SensorClass.Other;
            case ReadingTypeEnum.Temperature:
                return SensorClass.Temperature;
            case ReadingTypeEnum.Voltage:
                return SensorClass.Voltage;
            case ReadingTypeEnum.Fan:
                return SensorClass.Fan;
            case ReadingTypeEnum.Current:
                return SensorClass.Current;
            case ReadingTypeEnum.Power:
                return SensorClass.Power;
            case ReadingTypeEnum.Frequency:
                return SensorClass.Frequency;
            case ReadingTypeEnum.Usage:
                return SensorClass.Usage;
            case ReadingTypeEnum.Other:
                return SensorClass.Other;
            default:
                throw new ArgumentOutOfRangeException(nameof(readingTypeEnum), readingTypeEnum, null);
        }
    }

    public void Start()
    {
        // Start, Stop and Reset each set one statistic to the current Value: Start the minimum,
        // Stop the maximum and Reset the mean.
        MinValue = Value;
    }

    public void Stop()
    {
        MaxValue = Value;
    }

    public void Reset()
    {
        AvgValue = Value;
        // A count of 1 makes the next reading weigh the current Value as one sample of the mean.
        _readingNumber = 1;
    }

    public SensorReadings GetSamples()
    {
        // Both overloads pass the current Unit and Formatter, so samples carry whatever unit is in
        // force when they are fetched.
        return RecordedValues.GetLoggedValueContext(Unit, Formatter);
    }

    public SensorReadings GetSamples(int fromIndex, int recordsToTake)
    {
        return RecordedValues.GetLoggedValueContext(fromIndex, recordsToTake, Unit, Formatter);
    }

    public void SubscribeEnabledChanged(EventHandler<EventArgs> handler)
    {
        // Handlers attach to a private event that the IsEnabled setter raises.
        IsEnabledChanged += handler;
    }

    public void UnsubscribeEnabledChanged(EventHandler<EventArgs> handler)
    {
        IsEnabledChanged -= handler;
    }

    private event EventHandler<EventArgs> IsEnabledChanged;
}
