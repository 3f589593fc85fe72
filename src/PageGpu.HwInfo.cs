/*
 * Extracts CPU details from a parsed hardware-info tree and picks matching live sensors from a
 * monitoring data set, holding both for later reads through the ICpuInfo getters. ApplyReading
 * does all the work. It stores the tree and core number, finds several sections by name, copies
 * their property values and flags into private fields, and then filters the monitoring sensors
 * with static predicates into clock, voltage, power and core lists. Every getter returns the field
 * last written by ApplyReading, so values stay at their defaults (null, zero, false) until it
 * runs.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GarteVio.Extensions;
using GarteVio.Interfaces.Models.SysInfo.Cpu;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

/// <summary>
/// One instance can be reused across ApplyReading calls. Each call overwrites the section-derived
/// fields only when their section is found, and always replaces the sensor lists.
/// </summary>
public sealed class CpuInfoProvider : ICpuInfo
{
    private readonly IMonitoringService _monitoringService;
    private readonly ISensorFactory _sensorFactory;
    /// <summary>
    /// Source of the sensor collection scanned at the end of ApplyReading; its Sensors are
    /// enumerated on each call, so the lists reflect whatever it holds at that moment.
    /// </summary>
    private readonly IMonitoringData _monitoringData;

    /// <summary>
    /// Copied from the coreNumber argument of ApplyReading; the sensor predicates compare that same
    /// number with each reading's device instance.
    /// </summary>
    private int _coreIndex;
    private string _vendorName;
    private string _brandName;
    private string _codeName;
    private string _package;
    private string _technology;
    private int _family;
    private float _baseClock;
    private float _load;
    private float _maxClock;
    private float _busClock;
    private float _voltage;
    private int _coreCount;
    private int _threadCount;
    private string _stepping;
    private string _revision;
    private string _microcode;
    private bool _hasVirtualization;
    private bool _hasAvx;
    private bool _hasAvx512;
    /// <summary>
    /// Stays at its default until a CPU section is found. The clock block later in ApplyReading
    /// branches on it, so it must be assigned earlier in the same call.
    /// </summary>
    private ProcessorManufacturer _manufacturer;
    /// <summary>
    /// Each ApplyReading call assigns brand-new list objects, so a caller holding a list from an
    /// earlier call keeps the old contents.
    /// </summary>
    private List<ISensorData> _coreSensors;
    private List<ISensorData> _clockSensors;
    private List<ISensorData> _voltageSensors;
    private List<ISensorData> _powerSensors;

    public CpuInfoProvider(
        IMonitoringService monitoringService,
        ISensorFactory sensorFactory,
        IMonitoringData monitoringData
    )
    {
        _monitoringService = monitoringService;
        _sensorFactory = sensorFactory;
        _monitoringData = monitoringData;
    }

    /// <summary>
    /// Last tree passed to ApplyReading, skipped by Newtonsoft.Json serialization. It is null until
    /// ApplyReading runs, so GetSections throws a NullReferenceException if called first.
    /// </summary>
    [JsonIgnore] public HwInfoTreeNode HwInfoSnapshot { get; private set; }

    /// <summary>
    /// Unlike the other CPU strings, this is looked up by property type rather than by entry.
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Delegates to the stored tree on every call, with no caching.
    /// </summary>
    public List<HwInfoComponentSection> GetSections()
    {
        return HwInfoSnapshot.GetSections();
    }

    public int GetCoreIndex()
    {
        return _coreIndex;
    }

    public string GetVendorName()
    {
        return _vendorName;
    }

    public string GetBrandName()
    {
        return _brandName;
    }

    public string GetCodeName()
    {
        return _codeName;
    }

    public string GetPackage()
    {
        return _package;
    }

    public string GetTechnology()
    {
        return _technology;
    }

    public int GetFamily()
    {
        return _family;
    }

    public float GetBaseClock()
    {
        return _baseClock;
    }

    public float GetLoad()
    {
        return _load;
    }

    public float GetMaxClock()
    {
        return _maxClock;
    }

    public float GetBusClock()
    {
        return _busClock;
    }

    public float GetVoltage()
    {
        return _voltage;
    }

    public int GetCoreCount()
    {
        return _coreCount;
    }

    public int GetThreadCount()
    {
        return _threadCount;
    }

    public string GetStepping()
    {
        return _stepping;
    }

    public string GetRevision()
    {
        return _revision;
    }

    public string GetMicrocode()
    {
        return _microcode;
    }

    public bool HasVirtualization()
    {
        return _hasVirtualization;
    }

    public bool HasAvx()
    {
        return _hasAvx;
    }

    public bool HasAvx512()
    {
        return _hasAvx512;
    }

    public ProcessorManufacturer GetManufacturer()
    {
        return _manufacturer;
    }

    public List<ISensorData> GetCoreSensors()
    {
        return _coreSensors;
    }

    public List<ISensorData> GetClockSensors()
    {
        return _clockSensors;
    }

    public List<ISensorData> GetVoltageSensors()
    {
        return _voltageSensors;
    }

    public List<ISensorData> GetPowerSensors()
    {
        return _powerSensors;
    }

    /// <summary>
    /// Stores the tree and core number, fills the fields section by section, and finally rebuilds
    /// the sensor lists. Each section search calls GetSections again and takes the first section
    /// with a matching name. When a section is missing, its block is skipped and those fields keep
    /// the values from an earlier call or their defaults.
    /// </summary>
    public void ApplyReading(HwInfoTreeNode hwInfo, int coreNumber)
    {
        _coreIndex = coreNumber;
        HwInfoSnapshot = hwInfo;

        HwInfoComponentSection cpuSection = HwInfoSnapshot.GetSections()
            .FirstOrDefault(section => section.Name == ResourceStrings.GetString(1375906367));
        if (cpuSection != null)
        {
            Name = cpuSection.GetPropertyStringValueFromType(ResourceStrings.GetString(1375906697));
            _vendorName = cpuSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375906744));
            _brandName = cpuSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375906733));
            _codeName = cpuSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375906753));
            _package = cpuSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375906806));
            _technology = cpuSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375906793));
            _threadCount = cpuSection.GetPropertyIntValueFromEntry(ResourceStrings.GetString(1375905820));
            _coreCount = cpuSection.GetPropertyIntValueFromEntry(ResourceStrings.GetString(1375905849));
            _family = cpuSection.GetPropertyIntValueFromType(ResourceStrings.GetString(1375905875));

            // The manufacturer comes from the Description of the first property whose Entry
            // matches. A missing property or an unrecognized description yields Other, and the
            // string comparison is exact and case-sensitive.
            HwInfoComponentProperty manufacturerProperty = cpuSection.Properties
                .Find(property => property.Entry == ResourceStrings.GetString(1375906393));
            if (manufacturerProperty == null)
            {
                _manufacturer = ProcessorManufacturer.Other;
            }
            else
            {
                string description = manufacturerProperty.Description;
                if (description == ResourceStrings.GetString(1375905859))
                {
                    _manufacturer = ProcessorManufacturer.Intel;
                }
                else if (description == ResourceStrings.GetString(1375905910))
                {
                    _manufacturer = ProcessorManufacturer.Amd;
                }
                else if (description == ResourceStrings.GetString(1375905897))
                {
                    _manufacturer = ProcessorManufacturer.Via;
                }
                else
                {
                    _manufacturer = ProcessorManufacturer.Other;
                }
            }
        }

        // Stepping, revision and microcode are read by entry from a separate section, independent
        // of whether the CPU section was found.
        HwInfoComponentSection processorSection = HwInfoSnapshot.GetSections()
            .FirstOrDefault(section => section.Name == ResourceStrings.GetString(1375906378));
        if (processorSection != null)
        {
            _stepping = processorSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375905939));
            _revision = processorSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375905922));
            _microcode = processorSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375905969));
        }

        HwInfoComponentSection featureSection = HwInfoSnapshot.GetSections()
            .FirstOrDefault(section => section.Name == ResourceStrings.GetString(1375906430));
        if (featureSection != null)
        {
            // Each flag is upper-cased with the invariant culture before an exact comparison, so
            // the looked-up string must itself be upper-case to ever match.
            _hasVirtualization = featureSection.Flags
                .Any(flag => flag.ToUpperInvariant() == ResourceStrings.GetString(1375906459));
        }

        HwInfoComponentSection instructionSection = HwInfoSnapshot.GetSections()
            .FirstOrDefault(section => section.Name == ResourceStrings.GetString(1375906445));
        if (instructionSection != null)
        {
            // These are prefix matches: a flag counts if its upper-cased form starts with the
            // looked-up string, so flags with extra suffixes also pass. The two checks scan the
            // same flag list independently.
            _hasAvx = instructionSection.Flags
                .Any(flag => flag.ToUpperInvariant().StartsWith(ResourceStrings.GetString(1375906474)));
            _hasAvx512 = instructionSection.Flags
                .Any(flag => flag.ToUpperInvariant().StartsWith(ResourceStrings.GetString(1375906548)));
        }

        HwInfoComponentSection clockSection = HwInfoSnapshot.GetSections()
            .FirstOrDefault(section => section.Name == ResourceStrings.GetString(1375906563));
        if (clockSection != null)
        {
            // Clock, load and voltage are read only for Intel or Amd; for Via and Other these
            // fields keep their previous values. The entry names for the clock and load properties
            // depend on which of the two vendors was detected.
            if (GetManufacturer() == ProcessorManufacturer.Intel || GetManufacturer() == ProcessorManufacturer.Amd)
            {
                string clockEntry = GetManufacturer() == ProcessorManufacturer.Intel
                    ? ResourceStrings.GetString(1375905967)
                    : ResourceStrings.GetString(1375905952);
                string clockValue = clockSection.GetPropertyStringValueFromEntry(clockEntry);
                if (!string.IsNullOrEmpty(clockValue))
                {
                    // A single property string yields three numbers: base, maximum and bus clock
                    // all come from the same parser instance.
                    FrequencyParser clockParser = new FrequencyParser(clockValue);
                    _baseClock = clockParser.GetFrequency();
                    _maxClock = clockParser.GetMaxFrequency();
                    _busClock = clockParser.GetBusFrequency();
                }

                string loadEntry = GetManufacturer() == ProcessorManufacturer.Intel
                    ? ResourceStrings.GetString(1375906047)
                    : ResourceStrings.GetString(1375905988);
                string loadValue = clockSection.GetPropertyStringValueFromEntry(loadEntry);
                if (!string.IsNullOrEmpty(loadValue))
                {
                    // The load string goes through the same parser type, and its value is taken
                    // from the frequency result.
                    FrequencyParser loadParser = new FrequencyParser(loadValue);
                    _load = loadParser.GetFrequency();
                }

                // The voltage entry name is the same for both vendors.
                string voltageValue = clockSection.GetPropertyStringValueFromEntry(ResourceStrings.GetString(1375906067));
                if (!string.IsNullOrEmpty(voltageValue))
                {
                    FrequencyParser voltageParser = new FrequencyParser(voltageValue);
                    _voltage = voltageParser.GetVoltage();
                }
            }
        }

        // Unlike the other lists, this one keeps every matching sensor rather than only the first.
        _clockSensors = _monitoringData.Sensors
            .Where(sensor => IsCoreFrequencySensor(sensor, coreNumber))
            .ToList();

        // Holds up to three entries in fixed order: this core's voltage sensor, then the first
        // match of each motherboard voltage predicate. A sensor that meets both motherboard
        // predicates is added twice.
        _voltageSensors = new List<ISensorData>();
        ISensorData found = _monitoringData.Sensors.FirstOrDefault(sensor => IsCoreVoltageSensor(sensor, coreNumber));
        if (found != null)
        {
            _voltageSensors.Add(found);
        }

        found = _monitoringData.Sensors.FirstOrDefault(IsMotherboardVoltageSensor);
        if (found != null)
        {
            _voltageSensors.Add(found);
        }

        found = _monitoringData.Sensors.FirstOrDefault(IsMotherboardVoltageSensorAlt);
        if (found != null)
        {
            _voltageSensors.Add(found);
        }

        // Holds at most one entry: the first package power sensor whose device instance equals
        // coreNumber.
        _powerSensors = new List<ISensorData>();
        found = _monitoringData.Sensors.FirstOrDefault(sensor => IsPackagePowerSensor(sensor, coreNumber));
        if (found != null)
        {
            _powerSensors.Add(found);
        }

        // Holds up to three entries, in order: the first match of each of the two package
        // temperature predicates, then the exact-name motherboard temperature. The package
        // predicates differ only in name text, so a sensor whose name contains both texts is added
        // twice.
        _coreSensors = new List<ISensorData>();
        found = _monitoringData.Sensors.FirstOrDefault(sensor => IsPackageTemperatureSensor(sensor, coreNumber));
        if (found != null)
        {
            _coreSensors.Add(found);
        }

        found = _monitoringData.Sensors.FirstOrDefault(sensor => IsPackageSensor(sensor, coreNumber));
        if (found != null)
        {
            _coreSensors.Add(found);
        }

        found = _monitoringData.Sensors.FirstOrDefault(IsMotherboardTemperatureExact);
        if (found != null)
        {
            _coreSensors.Add(found);
        }
    }

    /// <summary>
    /// The cast requires every entry in Sensors to implement ISensor; otherwise an
    /// InvalidCastException ends ApplyReading after the section fields were already updated. The
    /// entry index 0 test limits the match to the device's first entry.
    /// </summary>
    private static bool IsCoreFrequencySensor(ISensorData sensorData, int coreNumber)
    {
        ISensor sensor = (ISensor)sensorData;
        return sensor.SensorClass == SensorClass.Frequency
            && sensor.DeviceType == DeviceType.Cpu
            && sensor.ReadingLocation == ReadingLocationEnum.Core
            && sensor.SensorReadResult.Reading.Device.Instance == coreNumber
            && sensor.SensorReadResult.Reading.Entry.Index == 0
            && sensor.Name.ToUpperInvariant().Contains(ResourceStrings.GetString(1375906654));
    }

    /// <summary>
    /// Has the same shape as the frequency check, but tests voltage at the CpuCore location and
    /// again accepts only the device's first entry.
    /// </summary>
    private static bool IsCoreVoltageSensor(ISensorData sensorData, int coreNumber)
    {
        ISensor sensor = (ISensor)sensorData;
        return sensor.SensorClass == SensorClass.Voltage
            && sensor.DeviceType == DeviceType.Cpu
            && sensor.ReadingLocation == ReadingLocationEnum.CpuCore
            && sensor.SensorReadResult.Reading.Device.Instance == coreNumber
            && sensor.SensorReadResult.Reading.Entry.Index == 0
            && sensor.Name.ToUpperInvariant().Contains(ResourceStrings.GetString(1375906638));
    }

    /// <summary>
    /// There is no entry-index test here, so any entry of the matching device can qualify, and
    /// FirstOrDefault takes the earliest one in collection order.
    /// </summary>
    private static bool IsPackagePowerSensor(ISensorData sensorData, int coreNumber)
    {
        ISensor sensor = (ISensor)sensorData;
        return sensor.SensorClass == SensorClass.Power
            && sensor.DeviceType == DeviceType.Cpu
            && sensor.ReadingLocation == ReadingLocationEnum.Package
            && sensor.SensorReadResult.Reading.Device.Instance == coreNumber
            && sensor.Name.ToUpperInvariant().Contains(ResourceStrings.GetString(1375906685));
    }

    private static bool IsPackageTemperatureSensor(ISensorData sensorData, int coreNumber)
    {
        ISensor sensor = (ISensor)sensorData;
        return sensor.SensorClass == SensorClass.Temperature
            && sensor.DeviceType == DeviceType.Cpu
            && sensor.ReadingLocation == ReadingLocationEnum.Package
            && sensor.SensorReadResult.Reading.Device.Instance == coreNumber
            && sensor.Name.ToUpperInvariant().Contains(ResourceStrings.GetString(1375906705));
    }

    /// <summary>
    /// Identical to IsPackageTemperatureSensor except for the name text it searches for.
    /// </summary>
    private static bool IsPackageSensor(ISensorData sensorData, int coreNumber)
    {
        ISensor sensor = (ISensor)sensorData;
        return sensor.SensorClass == SensorClass.Temperature
            && sensor.DeviceType == DeviceType.Cpu
            && sensor.ReadingLocation == ReadingLocationEnum.Package
            && sensor.SensorReadResult.Reading.Device.Instance == coreNumber
            && sensor.Name.ToUpperInvariant().Contains(ResourceStrings.GetString(1375902187));
    }

    /// <summary>
    /// The motherboard predicates ignore the core number, so instances built for different cores
    /// pick the same motherboard sensors.
    /// </summary>
    private static bool IsMotherboardVoltageSensor(ISensorData sensorData)
    {
        ISensor sensor = (ISensor)sensorData;
        return sensor.SensorClass == SensorClass.Voltage
            && sensor.DeviceType == DeviceType.Motherboard
            && sensor.Name.ToUpperInvariant().Contains(ResourceStrings.GetString(1375906618));
    }

    private static bool IsMotherboardVoltageSensorAlt(ISensorData sensorData)
    {
        ISensor sensor = (ISensor)sensorData;
        return sensor.SensorClass == SensorClass.Voltage
            && sensor.DeviceType == DeviceType.Motherboard
            && sensor.Name.ToUpperInvariant().Contains(ResourceStrings.GetString(1375906600));
    }

    /// <summary>
    /// Requires the whole upper-cased name to equal the looked-up string rather than merely contain
    /// it.
    /// </summary>
    private static bool IsMotherboardTemperatureExact(ISensorData sensorData)
    {
        ISensor sensor = (ISensor)sensorData;
        return sensor.SensorClass == SensorClass.Temperature
            && sensor.DeviceType == DeviceType.Motherboard
            && sensor.Name.ToUpperInvariant() == ResourceStrings.GetString(1375906644);
    }
}
