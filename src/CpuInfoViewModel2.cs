/*
 * Holds a snapshot of one processor's identity, feature flags, current readings and matching live
 * sensors, filled from a hardware report and the sensor monitor and then served through plain
 * getters. Update is the only writer: it stores the report and core index, reads text and numbers
 * from several report sections picked by resolved names, works out the manufacturer from a
 * vendor-id property, and then builds the sensor lists by filtering the monitor's sensors. Each
 * getter returns whatever the last Update left, so before the first Update strings and lists are
 * null, numbers are zero, and GetSections throws because CpuReport is still null.
 */
using Newtonsoft.Json;
using GarteVio.Interfaces.Models.SysInfo.Cpu;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using System.Collections.Generic;
using System.Linq;

public sealed class CpuInfoViewModel2 : ICpuInfo
{
    // Fields and Properties
    private readonly ISensorSource _sensorSource;
    private readonly ModelFactory _modelFactory;
    private readonly ISensorMonitor _sensorsHardwareInfoService;
    /// <summary>
    /// Selects which processor's sensors are matched; Update compares it with each sensor's
    /// component SensorIndex.
    /// </summary>
    private int _coreIndex;
    private string _vendor;
    private string _model;
    private string _codeName;
    private string _socket;
    private string _architecture;
    private int _family;
    /// <summary>
    /// These readings are parsed from report strings in Update rather than taken from sensor
    /// objects, and they are refreshed only when the manufacturer is Intel or AMD.
    /// </summary>
    private float _temperature;
    private float _usage;
    private float _power;
    private float _voltage;
    private float _frequency;
    private int _threadCount;
    private int _coreCount;
    private string _stepping;
    private string _revision;
    private string _lithography;
    private bool _hasHyperThreading;
    private bool _hasSse;
    private bool _hasAvx;
    private ProcessorManufacturer _processorManufacturer;
    /// <summary>
    /// These lists are created anew on every Update and handed out by reference, so a caller
    /// holding a list from an earlier call keeps the older set.
    /// </summary>
    private List<ISensor> _temperatureSensors;
    private List<ISensor> _voltageSensors;
    private List<ISensor> _powerSensors;
    private List<ISensor> _frequencySensors;

    /// <summary>
    /// Kept out of JSON output; it is set only by Update.
    /// </summary>
    [JsonIgnore]
    public HardwareComponent CpuReport { get; private set; }
    public string Name { get; private set; }

    public CpuInfoViewModel2(ISensorSource sensorSource, ModelFactory modelFactory, ISensorMonitor sensorsHardwareInfoService)
    {
        _sensorSource = sensorSource;
        _modelFactory = modelFactory;
        _sensorsHardwareInfoService = sensorsHardwareInfoService;
    }

    /// <summary>
    /// Delegates to the report stored by Update, so it needs Update to have run first.
    /// </summary>
    public List<HwInfoComponentSection> GetSections()
    {
        return CpuReport.GetSections();
    }

    public int GetCoreIndex()
    {
        return _coreIndex;
    }

    public string GetVendor()
    {
        return _vendor;
    }

    public string GetModel()
    {
        return _model;
    }

    public string GetCodeName()
    {
        return _codeName;
    }

    public string GetSocket()
    {
        return _socket;
    }

    public string GetArchitecture()
    {
        return _architecture;
    }

    public int GetFamily()
    {
        return _family;
    }

    public float GetTemperature()
    {
        return _temperature;
    }

    public float GetUsage()
    {
        return _usage;
    }

    public float GetPower()
    {
        return _power;
    }

    public float GetVoltage()
    {
        return _voltage;
    }

    public float GetFrequency()
    {
        return _frequency;
    }

    public int GetThreadCount()
    {
        return _threadCount;
    }

    public int GetCoreCount()
    {
        return _coreCount;
    }

    public string GetStepping()
    {
        return _stepping;
    }

    public string GetRevision()
    {
        return _revision;
    }

    public string GetLithography()
    {
        return _lithography;
    }

    public bool HasHyperThreading()
    {
        return _hasHyperThreading;
    }

    public bool HasSse()
    {
        return _hasSse;
    }

    public bool HasAvx()
    {
        return _hasAvx;
    }

    public ProcessorManufacturer GetProcessorManufacturer()
    {
        return _processorManufacturer;
    }

    public List<ISensor> GetTemperatureSensors()
    {
        return _temperatureSensors;
    }

    public List<ISensor> GetVoltageSensors()
    {
        return _voltageSensors;
    }

    public List<ISensor> GetPowerSensors()
    {
        return _powerSensors;
    }

    public List<ISensor> GetFrequencySensors()
    {
        return _frequencySensors;
    }

    /// <summary>
    /// Replaces the report and core index and re-reads every value. Each section is optional, and
    /// when one is missing the fields it would set keep the values from the previous call.
    /// </summary>
    public void Update(HardwareComponent component, int coreIndex)
    {
        _coreIndex = coreIndex;
        CpuReport = component;

        // The first section whose Name equals the resolved string supplies the name, identity
        // strings and counts. Name is matched by property type and family by type, while the rest
        // are matched by entry.
        HwInfoComponentSection hwInfoCpuSection = CpuReport.GetSections().FirstOrDefault(a => a.Name == StringResolver.ResolveString(-406598800));

        if (hwInfoCpuSection != null)
        {
            Name = hwInfoCpuSection.GetPropertyStringValueFromType(StringResolver.ResolveString(-406600218));
            _vendor = hwInfoCpuSection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406600215));
            _model = hwInfoCpuSection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406600446));
            _codeName = hwInfoCpuSection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406600418));
            _socket = hwInfoCpuSection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406600405));
            _architecture = hwInfoCpuSection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406600378));
            _coreCount = hwInfoCpuSection.GetPropertyIntValueFromEntry(StringResolver.ResolveString(-406600363));
            _threadCount = hwInfoCpuSection.GetPropertyIntValueFromEntry(StringResolver.ResolveString(-406600330));
            _family = hwInfoCpuSection.GetPropertyIntValueFromType(StringResolver.ResolveString(-406600052));

            // The manufacturer comes from comparing the vendor-id property's Description with
            // three resolved strings, and a missing property or any other value gives Other. This
            // must run before the readings block below, which branches on the result; if this
            // section is absent, the manufacturer from the previous call is used.
            HwInfoComponentProperty cpuVendorIdProperty = hwInfoCpuSection.Properties.Find(irk => irk.Entry == StringResolver.ResolveString(-406600554));
            if (cpuVendorIdProperty == null)
            {
                _processorManufacturer = ProcessorManufacturer.Other;
            }
            else
            {
                string vendorId = cpuVendorIdProperty.Description;
                if (vendorId == StringResolver.ResolveString(-406600036))
                {
                    _processorManufacturer = ProcessorManufacturer.Intel;
                }
                else if (vendorId == StringResolver.ResolveString(-406600021))
                {
                    _processorManufacturer = ProcessorManufacturer.Amd;
                }
                else if (vendorId == StringResolver.ResolveString(-406599994))
                {
                    _processorManufacturer = ProcessorManufacturer.Via;
                }
                else
                {
                    _processorManufacturer = ProcessorManufacturer.Other;
                }
            }
        }

        // Stepping, revision and lithography are read by entry from another section, found by the
        // same first-match-on-name rule.
        HwInfoComponentSection hwInfoMemorySection = CpuReport.GetSections().FirstOrDefault(a => a.Name == StringResolver.ResolveString(-406600537));
        if (hwInfoMemorySection != null)
        {
            _stepping = hwInfoMemorySection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406599988));
            _revision = hwInfoMemorySection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406599969));
            _lithography = hwInfoMemorySection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406599954));
        }

        HwInfoComponentSection hwInfoMotherboardSection = CpuReport.GetSections().FirstOrDefault(a => a.Name == StringResolver.ResolveString(-406600525));
        if (hwInfoMotherboardSection != null)
        {
            // A flag counts only when its upper-cased form equals the resolved string exactly.
            _hasHyperThreading = hwInfoMotherboardSection.Flags.Any(a => a.ToUpperInvariant() == StringResolver.ResolveString(-406600492));
        }

        HwInfoComponentSection hwInfoChipsetSection = CpuReport.GetSections().FirstOrDefault(a => a.Name == StringResolver.ResolveString(-406600478));
        if (hwInfoChipsetSection != null)
        {
            // These checks match by prefix, so any single flag starting with the resolved prefix
            // sets the value to true.
            _hasSse = hwInfoChipsetSection.Flags.Any(a => a.ToUpperInvariant().StartsWith(StringResolver.ResolveString(-406600697)));
            _hasAvx = hwInfoChipsetSection.Flags.Any(a => a.ToUpperInvariant().StartsWith(StringResolver.ResolveString(-406600659)));
        }

        HwInfoComponentSection hwInfoCacheSection = CpuReport.GetSections().FirstOrDefault(a => a.Name == StringResolver.ResolveString(-406600612));
        if (hwInfoCacheSection != null)
        {
            // Readings are parsed only for Intel and AMD, which use different entry keys. For Via
            // or Other, the previous temperature, power, voltage, usage and frequency stay as they
            // were.
            if (_processorManufacturer == ProcessorManufacturer.Intel || _processorManufacturer == ProcessorManufacturer.Amd)
            {
                string firstEntry = (_processorManufacturer == ProcessorManufacturer.Intel) ? StringResolver.ResolveString(-406600192) : StringResolver.ResolveString(-406599951);
                string firstEntryString = hwInfoCacheSection.GetPropertyStringValueFromEntry(firstEntry);
                if (!string.IsNullOrEmpty(firstEntryString))
                {
                    // One entry yields three values: the first is stored as temperature, the
                    // second as power and the third as voltage. A missing or empty string leaves
                    // all three unchanged.
                    ValueRange firstEntryData = new ValueRange(firstEntryString);
                    _temperature = firstEntryData.GetFirstValue();
                    _power = firstEntryData.GetSecondValue();
                    _voltage = firstEntryData.GetThirdValue();
                }

                // Usage is the first value of a second entry whose key also depends on the
                // manufacturer.
                string secondEntry = (_processorManufacturer == ProcessorManufacturer.Intel) ? StringResolver.ResolveString(-406600144) : StringResolver.ResolveString(-406600163);
                string secondEntryString = hwInfoCacheSection.GetPropertyStringValueFromEntry(secondEntry);
                if (!string.IsNullOrEmpty(secondEntryString))
                {
                    ValueRange secondEntryData = new ValueRange(secondEntryString);
                    _usage = secondEntryData.GetFirstValue();
                }

                // This entry key is the same for both manufacturers, and only its fourth value is
                // used.
                string thirdEntryString = hwInfoCacheSection.GetPropertyStringValueFromEntry(StringResolver.ResolveString(-406600116));
                if (!string.IsNullOrEmpty(thirdEntryString))
                {
                    ValueRange thirdEntryData = new ValueRange(thirdEntryString);
                    _frequency = thirdEntryData.GetFourthValue();
                }
            }
        }

        // Frequency keeps every matching sensor, while the later queries each take at most one. A
        // match must belong to this core index, have Group2Index 0, and contain the resolved
        // fragment in its upper-cased name.
        _frequencySensors = _sensorsHardwareInfoService.Sensors.Where(a =>
            a.SensorClass == SensorClass.Frequency &&
            a.DeviceType == DeviceType.Cpu &&
            a.ReadingLocation == ReadingLocationEnum.Core &&
            a.SensorReadResult.details.Component.SensorIndex == coreIndex &&
            a.SensorReadResult.details.Reading.Group2Index == 0 &&
            a.Name.ToUpperInvariant().Contains(StringResolver.ResolveString(-406600301))).ToList();

        // Up to three voltage sensors are added in this order: the CPU core sensor for this index,
        // then two motherboard sensors matched only by class, device type and name fragment, so
        // those two do not depend on coreIndex.
        _voltageSensors = new List<ISensor>();
        ISensor sensor = _sensorsHardwareInfoService.Sensors.FirstOrDefault(a =>
            a.SensorClass == SensorClass.Voltage &&
            a.DeviceType == DeviceType.Cpu &&
            a.ReadingLocation == ReadingLocationEnum.CpuCore &&
            a.SensorReadResult.details.Component.SensorIndex == coreIndex &&
            a.SensorReadResult.details.Reading.Group2Index == 0 &&
            a.Name.ToUpperInvariant().Contains(StringResolver.ResolveString(-406600285)));

        if (sensor != null)
        {
            // GetVoltageSensors returns the list just created, so Add fills the field directly.
            GetVoltageSensors().Add(sensor);
        }

        sensor = _sensorsHardwareInfoService.Sensors.FirstOrDefault(a =>
            a.SensorClass == SensorClass.Voltage &&
            a.DeviceType == DeviceType.Motherboard &&
            a.Name.ToUpperInvariant().Contains(StringResolver.ResolveString(-406600585)));

        if (sensor != null)
        {
            GetVoltageSensors().Add(sensor);
        }

        sensor = _sensorsHardwareInfoService.Sensors.FirstOrDefault(a =>
            a.SensorClass == SensorClass.Voltage &&
            a.DeviceType == DeviceType.Motherboard &&
            a.Name.ToUpperInvariant().Contains(StringResolver.ResolveString(-406600583)));

        if (sensor != null)
        {
            GetVoltageSensors().Add(sensor);
        }

        // At most one CPU package power sensor for this core is kept.
        _powerSensors = new List<ISensor>();
        sensor = _sensorsHardwareInfoService.Sensors.FirstOrDefault(a =>
            a.SensorClass == SensorClass.Power &&
            a.DeviceType == DeviceType.Cpu &&
            a.ReadingLocation == ReadingLocationEnum.Package &&
            a.SensorReadResult.details.Component.SensorIndex == coreIndex &&
            a.Name.ToUpperInvariant().Contains(StringResolver.ResolveString(-406600270)));

        if (sensor != null)
        {
            GetPowerSensors().Add(sensor);
        }

        // The two CPU package temperature queries differ only in their name fragment, so a sensor
        // whose name contains both fragments is added twice.
        _temperatureSensors = new List<ISensor>();
        sensor = _sensorsHardwareInfoService.Sensors.FirstOrDefault(a =>
            a.SensorClass == SensorClass.Temperature &&
            a.DeviceType == DeviceType.Cpu &&
            a.ReadingLocation == ReadingLocationEnum.Package &&
            a.SensorReadResult.details.Component.SensorIndex == coreIndex &&
            a.Name.ToUpperInvariant().Contains(StringResolver.ResolveString(-406600242)));

        if (sensor != null)
        {
            GetTemperatureSensors().Add(sensor);
        }

        sensor = _sensorsHardwareInfoService.Sensors.FirstOrDefault(a =>
            a.SensorClass == SensorClass.Temperature &&
            a.DeviceType == DeviceType.Cpu &&
            a.ReadingLocation == ReadingLocationEnum.Package &&
            a.SensorReadResult.details.Component.SensorIndex == coreIndex &&
            a.Name.ToUpperInvariant().Contains(StringResolver.ResolveString(-406587580)));

        if (sensor != null)
        {
            GetTemperatureSensors().Add(sensor);
        }

        // Unlike the queries above, this motherboard sensor needs an exact upper-cased name match
        // rather than a substring.
        sensor = _sensorsHardwareInfoService.Sensors.FirstOrDefault(a =>
            a.SensorClass == SensorClass.Temperature &&
            a.DeviceType == DeviceType.Motherboard &&
            a.Name.ToUpperInvariant() == StringResolver.ResolveString(-406600307));

        if (sensor != null)
        {
            GetTemperatureSensors().Add(sensor);
        }
    }
}
