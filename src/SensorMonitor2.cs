/*
 * Hardware sensor monitor. It takes the sensor list from the monitoring service, decides which
 * sensors are enabled, records their readings over time, and raises temperature, critical-warning
 * and update events. The constructor enables sensors either by the benchmark results provider's
 * device filters or from the per-class lists saved in settings. It then writes the enabled set of
 * every class back to settings and rewrites a class whenever one of its sensors changes its
 * enabled state. Sampling is driven from outside through SetAlert or RecordTime. Each call
 * refreshes values via UpdateSensors and appends a time in seconds to RecordedTime while every
 * sensor records its value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

public sealed class SensorMonitor2 : ViewModelBase, IMonitoringData
{
    private readonly IEventSubscriptionHost _eventSubscriptionHost;
    private readonly IStorageProvider _storageProvider;
    private readonly IBenchmarkResultsProvider _benchmarkResultsProvider;
    private readonly ICommandLineArgumentsProvider _commandLineArgumentsProvider;
    private readonly IMonitoringService _monitoringService;

    /// <summary>
    /// While true, SetAlert returns at once: no refresh, no alerts, no recording.
    /// </summary>
    private bool _pauseMonitoringUpdates;
    /// <summary>
    /// Last seen value of the critical-warning sensor; SetAlert compares against it to count new
    /// warnings.
    /// </summary>
    private int _criticalWarningCount;

    private readonly List<ISensorData> _sensors;
    private List<ISensorData> _cpuCoreUsageSensors;
    private readonly ISensor _criticalWarningSensor;
    /// <summary>
    /// Sample times in seconds. RecordData appends to it, Clear empties it and DelayAsync trims it.
    /// </summary>
    private List<double> _recordedTime;

    /// <summary>
    /// All three events are private; outside code can subscribe only through the Add/Remove methods
    /// at the end of the class.
    /// </summary>
    private event TemperatureAlertHandler TemperatureAlert;
    public delegate void TemperatureAlertHandler(object sender, SensorInfo e);

    private event SensorChangedHandler WheaAlert;
    public delegate void SensorChangedHandler(object sender, Counter e);

    private event StatusChangedHandler SensorUpdated;
    public delegate void StatusChangedHandler(object sender, EventArgs e);

    public SensorMonitor2(
        IMonitoringService monitoringService,
        IEventSubscriptionHost eventSubscriptionHost,
        ISensorFactory sensorFactory,
        IStorageProvider storageProvider,
        IBenchmarkResultsProvider benchmarkResultsProvider,
        ICommandLineArgumentsProvider commandLineArgumentsProvider)
    {
        _storageProvider = storageProvider;
        _benchmarkResultsProvider = benchmarkResultsProvider;
        _commandLineArgumentsProvider = commandLineArgumentsProvider;
        _monitoringService = monitoringService;

        // This must exist before anything can call RecordData.
        RecordedTime = new List<double>();

        // A new list holding the service's sensor objects; the objects themselves are shared with
        // the service.
        _sensors = new List<ISensorData>(monitoringService.GetSensors());

        // First choice for per-core CPU usage: CPU usage sensors read at core/thread location
        // whose name does not contain "THREAD", so per-thread readings are left out.
        var cpuCoreUsageSensors = Sensors
            .Where(x => x.SensorClass == SensorClass.Usage
                        && x.DeviceType == DeviceTypeEnum.Cpu
                        && x.ReadingLocation == ReadingLocationEnum.CoreThread
                        && !x.Name.ToUpper().Contains("THREAD"))
            .ToList();

        // Fallback when nothing matched: CPU usage sensors whose upper-cased name starts with
        // "CPU" and ends with "THREAD". For example, "Cpu1 thread" becomes "CPU1 THREAD" and is
        // taken.
        if (cpuCoreUsageSensors.Count == 0)
        {
            cpuCoreUsageSensors = Sensors
                .Where(x => x.SensorClass == SensorClass.Usage
                            && x.DeviceType == DeviceTypeEnum.Cpu
                            && x.Name.ToUpperInvariant().StartsWith("CPU")
                            && x.Name.ToUpperInvariant().EndsWith("THREAD"))
                .ToList();
        }

        CpuCoreUsageSensors = new List<ISensorData>(cpuCoreUsageSensors);

        // Taking the sensor's starting value as the baseline means only warnings counted after
        // startup raise WheaAlert.
        _criticalWarningSensor = _monitoringService.GetSensors().FirstOrDefault(x => x.IsWheaSensor);
        if (_criticalWarningSensor != null)
        {
            _criticalWarningCount = (int)_criticalWarningSensor.Value;
        }

        var motherboardName = GetMotherboardName();

        // During the first load, or if the hardware have changed
        // Select the default sensors
        if (_storageProvider.IsDefault() || motherboardName != _storageProvider.Settings().MotherboardName)
        {
            // Each class is checked against the benchmark results provider's filter list, so a
            // sensor ends up enabled only if some filter matches it.
            EnableDefaultSensors(SensorClass.Temperature, _benchmarkResultsProvider.GetBenchmarkResults());
            EnableDefaultSensors(SensorClass.Voltage, _benchmarkResultsProvider.GetBenchmarkResults());
            EnableDefaultSensors(SensorClass.Fan, _benchmarkResultsProvider.GetBenchmarkResults());
            EnableDefaultSensors(SensorClass.Power, _benchmarkResultsProvider.GetBenchmarkResults());
            EnableDefaultSensors(SensorClass.Current, _benchmarkResultsProvider.GetBenchmarkResults());
            EnableDefaultSensors(SensorClass.Usage, _benchmarkResultsProvider.GetBenchmarkResults());
            EnableDefaultSensors(SensorClass.Frequency, _benchmarkResultsProvider.GetBenchmarkResults());
            EnableDefaultSensors(SensorClass.Other, _benchmarkResultsProvider.GetBenchmarkResults());
        }
        else
        {
            // Only sensors found in the saved lists are switched on. Sensors not listed keep
            // whatever IsEnabled they already had.
            EnableSensors(SensorClass.Temperature, _storageProvider.Settings().EnabledTemperatureSensors);
            EnableSensors(SensorClass.Voltage, _storageProvider.Settings().EnabledVoltageSensors);
            EnableSensors(SensorClass.Fan, _storageProvider.Settings().EnabledFanSensors);
            EnableSensors(SensorClass.Power, _storageProvider.Settings().EnabledPowerSensors);
            EnableSensors(SensorClass.Current, _storageProvider.Settings().EnabledCurrentSensors);
            EnableSensors(SensorClass.Usage, _storageProvider.Settings().EnabledUsageSensors);
            EnableSensors(SensorClass.Frequency, _storageProvider.Settings().EnabledFrequencySensors);
            EnableSensors(SensorClass.Other, _storageProvider.Settings().EnabledOtherSensors);
        }

        _eventSubscriptionHost = eventSubscriptionHost;

        // Rewrites every class's saved list from the sensors now enabled. Saved entries that
        // matched no sensor therefore disappear, and a default selection gets stored.
        ChartItemsSource(SensorClass.Temperature);
        ChartItemsSource(SensorClass.Voltage);
        ChartItemsSource(SensorClass.Fan);
        ChartItemsSource(SensorClass.Power);
        ChartItemsSource(SensorClass.Current);
        ChartItemsSource(SensorClass.Usage);
        ChartItemsSource(SensorClass.Frequency);
        ChartItemsSource(SensorClass.Other);

        // Subscribing only after the enabling above means those changes cannot reach
        // Sensor_SensorUpdated.
        foreach (var sensor in Sensors)
        {
            sensor.SubscribeEnabledChanged(Sensor_SensorUpdated);
        }

        // Update the last GUI settings
        _storageProvider.Settings().MotherboardName = motherboardName;
    }

    /// <summary>
    /// Refreshes the saved list for the sender's class. The sender must be an ISensorData, or the
    /// cast throws.
    /// </summary>
    private void Sensor_SensorUpdated(object sender, EventArgs e)
    {
        ISensorData sensor = (ISensorData)sender;
        ChartItemsSource(sensor.SensorClass);
    }

    /// <summary>
    /// Takes the first tree node whose name matches a resource string, then its "Motherboard"
    /// section, then that section's DeviceDescription property. It returns an empty string when the
    /// section or the property is missing.
    /// </summary>
    private string GetMotherboardName()
    {
        var rootNode = _monitoringService.GetSensorTree().FindNodesByName(ResourceStrings.GetString(1375909874))[0];
        var baseBoardSection = rootNode.GetSections()
            .FirstOrDefault(x => x.Name == "Motherboard");
        if (baseBoardSection == null)
        {
            return string.Empty;
        }

        var motherboardProperty = baseBoardSection.Properties.Find(x => x.PropertyType == "DeviceDescription");
        if (motherboardProperty != null)
        {
            return motherboardProperty.Description;
        }

        return string.Empty;
    }

    public List<ISensorData> Sensors => _sensors;

    public List<ISensorData> CpuCoreUsageSensors
    {
        get => _cpuCoreUsageSensors;
        private set => _cpuCoreUsageSensors = value;
    }

    /// <summary>
    /// Read and written straight through the settings object with no local copy; SetAlert compares
    /// each temperature reading against it.
    /// </summary>
    public int TemperatureAlertValue
    {
        get => _storageProvider.Settings().TemperatureAlertValue;
        set
        {
            _storageProvider.Settings().TemperatureAlertValue = value;
            NotifyPropertyChanged();
        }
    }

    public bool IsTemperatureAlertValueEnabled
    {
        get => _storageProvider.Settings().IsTemperatureAlertValueEnabled;
        set
        {
            _storageProvider.Settings().IsTemperatureAlertValueEnabled = value;
            NotifyPropertyChanged();
        }
    }

    public bool PauseMonitoringUpdates
    {
        get => _pauseMonitoringUpdates;
        set => SetAndNotify(ref _pauseMonitoringUpdates, value);
    }

    public List<double> RecordedTime
    {
        get => _recordedTime;
        private set => _recordedTime = value;
    }

    /// <summary>
    /// Matches each saved entry within the class by device name and sensor name, preferring the
    /// sensor with the same LocationIndex and otherwise taking the first name match. For example,
    /// an entry with index 2 where only indexes 0 and 1 exist enables the first of those. An entry
    /// whose LocationIndex is -1 and that has no name match is skipped.
    /// </summary>
    private void EnableSensors(SensorClass sensorClass, List<SensorEntry> sensorSettings)
    {
        // A deferred LINQ query, evaluated again on each FirstOrDefault, so it always sees the
        // current sensor list.
        var classSensors = Sensors.Where(x => x.SensorClass == sensorClass);

        foreach (var sensorSetting in sensorSettings)
        {
            ISensor sensor;

            if (sensorSetting.LocationIndex == -1)
            {
                sensor = classSensors.FirstOrDefault(x =>
                    x.DeviceName == sensorSetting.DeviceName && x.Name == sensorSetting.Name);

                if (sensor == null)
                {
                    continue;
                }

                sensor.IsEnabled = true;
            }

            sensor = classSensors.FirstOrDefault(x =>
                x.DeviceName == sensorSetting.DeviceName && x.Name == sensorSetting.Name &&
                x.LocationIndex == sensorSetting.LocationIndex);

            if (sensor == null)
            {
                sensor = classSensors.FirstOrDefault(x =>
                    x.DeviceName == sensorSetting.DeviceName && x.Name == sensorSetting.Name);
            }

            if (sensor != null)
            {
                sensor.IsEnabled = true;
            }
        }
    }

    /// <summary>
    /// Sets IsEnabled on every sensor of the class: true exactly when some filter's Matches accepts
    /// the sensor. With an empty filter list, the whole class is disabled.
    /// </summary>
    private void EnableDefaultSensors(
        SensorClass sensorClass,
        List<DeviceFilter> components)
    {
        var selectedSensors = Sensors.Where(x => x.SensorClass == sensorClass).ToList();

        selectedSensors.ForEach(sensor => sensor.IsEnabled = components.Any(x => x.Matches(sensor)));
    }

    /// <summary>
    /// One sampling tick, in order: refresh readings, fire a temperature alert for each enabled
    /// temperature sensor above the threshold, fire a critical-warning alert for a change in count,
    /// optionally record a point, then raise SensorUpdated. A TaskCanceledException ends the tick
    /// quietly and skips the remaining steps.
    /// </summary>
    public void SetAlert(bool areSensorsAvailable, long millisecond)
    {
        try
        {
            if (PauseMonitoringUpdates)
            {
                return;
            }

            _monitoringService.UpdateSensors();

            foreach (var sensor in Sensors)
            {
                if (sensor.SensorClass == SensorClass.Temperature
                    && sensor.IsEnabled
                    && IsTemperatureAlertValueEnabled
                    && sensor.Value > TemperatureAlertValue)
                {
                    SensorInfo args = new SensorInfo
                    {
                        SensorName = sensor.Name
                    };

                    // The sensor's own Formatter turns the threshold and the current reading into
                    // text: the threshold goes to SetSensorUnit and the reading to
                    // SetSensorIdentifier.
                    args.SetSensorUnit(sensor.Formatter.Invoke(TemperatureAlertValue));
                    args.SetSensorIdentifier(sensor.Formatter.Invoke(sensor.Value));

                    // This fires on every tick while a sensor stays above the threshold, not only
                    // when it first crosses it.
                    TemperatureAlert?.Invoke(this, args);
                }
            }

            if (_criticalWarningSensor != null)
            {
                // Example: baseline 3 and a reading of 5 give errorCount 2, and the baseline
                // becomes 5. A later reading of 4 would report -1.
                var criticalWarning = (int)_criticalWarningSensor.Value;
                if (_criticalWarningCount != criticalWarning)
                {
                    var errorCount = criticalWarning - _criticalWarningCount;
                    _criticalWarningCount = (int)_criticalWarningSensor.Value;

                    var args = new Counter();
                    args.SetValue(errorCount);

                    WheaAlert?.Invoke(this, args);
                }
            }

            if (areSensorsAvailable)
            {
                RecordData(millisecond);
            }

            // Raised even when nothing was recorded on this tick.
            SensorUpdated?.Invoke(this, new EventArgs());
        }
        catch (TaskCanceledException)
        {
        }
    }

    /// <summary>
    /// Empties the time axis and every sensor's recorded series, then records a point at time 0
    /// from the current values without refreshing them first.
    /// </summary>
    public void Clear()
    {
        _recordedTime.Clear();

        foreach (var sensor in Sensors)
        {
            sensor.ResetRecordedSensor();
        }

        RecordData(0);
    }

    /// <summary>
    /// Removes recorded times greater than value, then appends value. For example, [0, 1.5, 3, 4.5]
    /// with value 3 becomes [0, 1.5, 3, 3]. Afterwards every sensor runs UpdateAverage(value)
    /// through Parallel.ForEach on a pool thread, so different sensors may update at the same time.
    /// </summary>
    public async Task DelayAsync(int value)
    {
        _recordedTime.RemoveAll(x => x > value);

        _recordedTime.Add(value);

        await Task.Run(() => Parallel.ForEach(Sensors, sensor => sensor.UpdateAverage(value)));
    }

    /// <summary>
    /// Unlike SetAlert, this ignores PauseMonitoringUpdates and raises no events.
    /// </summary>
    public void RecordTime(long millisecond)
    {
        _monitoringService.UpdateSensors();
        RecordData(millisecond);
    }

    /// <summary>
    /// Milliseconds become seconds, so 2500 becomes 2.5. Every sensor records against that same
    /// time, which keeps each series aligned with RecordedTime.
    /// </summary>
    private void RecordData(long millisecond)
    {
        double time = millisecond / 1000d;
        RecordedTime.Add(time);

        foreach (var sensor in Sensors)
        {
            sensor.RecordValue(time);
        }
    }

    public void ResetMinMaxSensors()
    {
        foreach (var sensor in Sensors)
        {
            sensor.Start();
            sensor.Stop();
            sensor.Reset();
        }
    }

    /// <summary>
    /// Replaces the whole saved list for one class with a SensorEntry built from each currently
    /// enabled sensor. These entries are what EnableSensors matches on the next start.
    /// </summary>
    private void ChartItemsSource(SensorClass sensorClass)
    {
        var sensors = Sensors.FindAll(x => x.SensorClass == sensorClass && x.IsEnabled).ToList();

        var sensorKeyModels = sensors.Select(x => new SensorEntry(x)).ToList();

        switch (sensorClass)
        {
            case SensorClass.Temperature:
                _storageProvider.Settings().EnabledTemperatureSensors = sensorKeyModels;
                break;

            case SensorClass.Voltage:
                _storageProvider.Settings().EnabledVoltageSensors = sensorKeyModels;
                break;

            case SensorClass.Fan:
                _storageProvider.Settings().EnabledFanSensors = sensorKeyModels;
                break;

            case SensorClass.Frequency:
                _storageProvider.Settings().EnabledFrequencySensors = sensorKeyModels;
                break;

            case SensorClass.Power:
                _storageProvider.Settings().EnabledPowerSensors = sensorKeyModels;
                break;

            case SensorClass.Current:
                _storageProvider.Settings().EnabledCurrentSensors = sensorKeyModels;
                break;

            case SensorClass.Usage:
                _storageProvider.Settings().EnabledUsageSensors = sensorKeyModels;
                break;

            case SensorClass.Other:
                _storageProvider.Settings().EnabledOtherSensors = sensorKeyModels;
                break;
        }
    }

    /// <summary>
    /// Removing a handler that was never added leaves the event unchanged, as usual for delegate
    /// removal.
    /// </summary>
    public void AddSensorHandler(TemperatureAlertHandler handler)
    {
        TemperatureAlert += handler;
    }

    public void RemoveSensorHandler(TemperatureAlertHandler handler)
    {
        TemperatureAlert -= handler;
    }

    public void AddUpdateHandler(SensorChangedHandler handler)
    {
        WheaAlert += handler;
    }

    public void RemoveUpdateHandler(SensorChangedHandler handler)
    {
        WheaAlert -= handler;
    }

    public void AddReadingHandler(StatusChangedHandler handler)
    {
        SensorUpdated += handler;
    }

    public void RemoveReadingHandler(StatusChangedHandler handler)
    {
        SensorUpdated -= handler;
    }
}
