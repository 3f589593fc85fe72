/*
 * Holds the sensor list from a sensor source, decides at construction which sensors are enabled,
 * and keeps the settings' per-class lists of enabled sensors in step with them. The constructor
 * builds the list, picks the CPU core usage sensors, seeds the WHEA error count, then enables
 * sensors either through item filters or from saved snapshots. It then writes the snapshots back
 * and finally hooks value-change handlers, so that each later change re-saves its class.
 * RefreshSensors is the periodic step: it raises temperature alerts, WHEA count changes and an
 * update-completed event. RecordTime keeps RecordedTime and every sensor's recorded values growing
 * together, one point per call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GarteVio;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

public sealed class SensorMonitor2 : NotifyPropertyChangedBase, ISensorMonitor, INotifyPropertyChanged {
    private readonly CollectorContext context;
    private readonly SettingsProvider settingsProvider;
    private readonly IItemSource itemSource;
    private readonly ICommandLineOptions commandLineOptions;
    private readonly ISensorSource sensorSource;
    /// <summary>
    /// When true, RefreshSensors returns at once, with no refresh, no recording and no events.
    /// </summary>
    private bool pauseMonitoringUpdates;
    /// <summary>
    /// Last WHEA count seen, so a refresh reports only the change since then.
    /// </summary>
    private int wheaErrorCount;
    private readonly List<ISensor> sensors;
    private List<ISensor> cpuCoreUsageSensors;
    /// <summary>
    /// First sensor flagged as a WHEA sensor; when null, all error-count tracking is skipped.
    /// </summary>
    private readonly ISensorItem wheaSensor;
    /// <summary>
    /// Recorded time points in seconds, one per RecordTime call.
    /// </summary>
    private List<double> recordedTime;
    private event TemperatureAlertHandler temperatureAlert;
    private event WheaErrorChangedHandler wheaErrorChanged;
    private event UpdateCompletedHandler updateCompleted;
    public delegate void WheaErrorChangedHandler(object sender, ValueHolder e);
    public delegate void TemperatureAlertHandler(object sender, SensorInfo e);
    public delegate void UpdateCompletedHandler(object sender, EventArgs e);

    public SensorMonitor2(ISensorSource sensorSource, CollectorContext context, ModelFactory modelFactory, SettingsProvider settingsProvider, IItemSource itemSource, ICommandLineOptions commandLineOptions) {
        this.settingsProvider = settingsProvider;
        this.itemSource = itemSource;
        this.commandLineOptions = commandLineOptions;
        this.sensorSource = sensorSource;
        RecordedTime = new List<double>();
        this.sensors = new List<ISensor>(this.sensorSource.GetSensors());
        // First pass: usage sensors of device type 0 read per core thread, leaving out names whose
        // upper-case form contains a resolved text.
        List<ISensor> coreUsageSensors = ((IEnumerable<ISensor>)Sensors).Where((sensor) => sensor.SensorClass == SensorClass.Usage && (int)sensor.DeviceType == 0 && sensor.ReadingLocation == ReadingLocationEnum.CoreThread && !sensor.Name.ToUpper().Contains(StringResolver.ResolveString(-406595461))).ToList<ISensor>();

        // Fallback used only when the first pass finds nothing: the upper-case name must start and
        // end with resolved texts.
        if (coreUsageSensors.Count == 0) {
            coreUsageSensors = ((IEnumerable<ISensor>)Sensors).Where((sensor) => sensor.SensorClass == SensorClass.Usage && (int)sensor.DeviceType == 0 && sensor.Name.ToUpperInvariant().StartsWith(StringResolver.ResolveString(-406595187)) && sensor.Name.ToUpperInvariant().EndsWith(StringResolver.ResolveString(-406595184))).ToList<ISensor>();
        }

        CpuCoreUsageSensors = new List<ISensor>((IEnumerable<ISensor>)coreUsageSensors);
        this.wheaSensor = ((IEnumerable<ISensor>)this.sensorSource.GetSensors()).FirstOrDefault((sensor) => sensor.IsWheaSensor);

        if (this.wheaSensor != null) {
            // Seeding with the current count means the first refresh reports only errors that
            // arrive after construction.
            this.wheaErrorCount = (int)this.wheaSensor.Value;
        }

        string motherboardName = this.GetMotherboardName();

        // Filters rebuild the enabled state when auto-enable is requested, when the settings are
        // defaults, or when the board name differs from the saved one. Filtering sets IsEnabled on
        // every sensor of a class, while restoring saved snapshots only turns sensors on.
        if (this.commandLineOptions.GetCommonArguments()?.AutoEnableSensors == true || this.settingsProvider.GetUsingDefaults() || motherboardName != this.settingsProvider.GetSettings().MotherboardName) {
            this.ApplySensorFilters(SensorClass.Temperature, this.itemSource.GetItems());
            this.ApplySensorFilters(SensorClass.Voltage, this.itemSource.GetItems());
            this.ApplySensorFilters(SensorClass.Fan, this.itemSource.GetItems());
            this.ApplySensorFilters(SensorClass.Power, this.itemSource.GetItems());
            this.ApplySensorFilters(SensorClass.Current, this.itemSource.GetItems());
            this.ApplySensorFilters(SensorClass.Usage, this.itemSource.GetItems());
            this.ApplySensorFilters(SensorClass.Frequency, this.itemSource.GetItems());
            this.ApplySensorFilters(SensorClass.Other, this.itemSource.GetItems());
        } else {
            this.EnableSavedSensors(SensorClass.Temperature, this.settingsProvider.GetSettings().EnabledTemperatureSensors);
            this.EnableSavedSensors(SensorClass.Voltage, this.settingsProvider.GetSettings().EnabledVoltageSensors);
            this.EnableSavedSensors(SensorClass.Fan, this.settingsProvider.GetSettings().EnabledFanSensors);
            this.EnableSavedSensors(SensorClass.Power, this.settingsProvider.GetSettings().EnabledPowerSensors);
            this.EnableSavedSensors(SensorClass.Current, this.settingsProvider.GetSettings().EnabledCurrentSensors);
            this.EnableSavedSensors(SensorClass.Usage, this.settingsProvider.GetSettings().EnabledUsageSensors);
            this.EnableSavedSensors(SensorClass.Frequency, this.settingsProvider.GetSettings().EnabledFrequencySensors);
            this.EnableSavedSensors(SensorClass.Other, this.settingsProvider.GetSettings().EnabledOtherSensors);
        }

        this.context = context;
        // Saving right after enabling rewrites the settings to match what was actually enabled, so
        // a saved snapshot that matched no sensor is dropped here.
        this.SaveEnabledSensors(SensorClass.Temperature);
        this.SaveEnabledSensors(SensorClass.Voltage);
        this.SaveEnabledSensors(SensorClass.Fan);
        this.SaveEnabledSensors(SensorClass.Power);
        this.SaveEnabledSensors(SensorClass.Current);
        this.SaveEnabledSensors(SensorClass.Usage);
        this.SaveEnabledSensors(SensorClass.Frequency);
        this.SaveEnabledSensors(SensorClass.Other);

        // Handlers are attached only after the initial enabling and saving, and each later change
        // re-saves the whole class of the sensor that changed.
        foreach (var item in this.Sensors) {
            item.AddValueChangedHandler(this.OnSensorChanged);
        }

        // Storing the board name last means the next start compares against this machine's board.
        this.settingsProvider.GetSettings().MotherboardName = motherboardName;
    }

    public List<ISensor> Sensors => this.sensors;

    public List<ISensor> CpuCoreUsageSensors {
        get => this.cpuCoreUsageSensors;

        private set => this.cpuCoreUsageSensors = value;
    }

    /// <summary>
    /// Reads and writes go straight to the shared settings object, and the setter also raises a
    /// property change.
    /// </summary>
    public int TemperatureAlertValue {
        get => this.settingsProvider.GetSettings().TemperatureAlertValue;

        set {
            this.settingsProvider.GetSettings().TemperatureAlertValue = value;
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406595123));
        }
    }

    public bool IsTemperatureAlertValueEnabled {
        get => this.settingsProvider.GetSettings().IsTemperatureAlertValueEnabled;

        set {
            this.settingsProvider.GetSettings().IsTemperatureAlertValueEnabled = value;
            this.RaisePropertyChanged2(StringResolver.ResolveString(-406595103));
        }
    }

    public bool PauseMonitoringUpdates {
        get => this.pauseMonitoringUpdates;

        set => this.SetStruct(ref this.pauseMonitoringUpdates, value, null, StringResolver.ResolveString(-406595318));
    }

    public List<double> RecordedTime {
        get => this.recordedTime;

        private set => this.recordedTime = value;
    }

    private void OnSensorChanged(object sender, EventArgs e) {
        // The sender must be an ISensor, or the cast throws.
        ISensor sensor = (ISensor)sender;
        this.SaveEnabledSensors(sensor.SensorClass);
    }

    private string GetMotherboardName() {
        // A missing board component, section or property gives an empty name, which then differs
        // from any non-empty saved name.
        HardwareComponent component = this.sensorSource.GetHardwareInfo().FindByName(StringResolver.ResolveString(-406595281)).FirstOrDefault();
        HwInfoComponentSection boardSection = component?.GetSections().FirstOrDefault((section) => section.Name == StringResolver.ResolveString(-406595164));

        if (boardSection == null) {
            return string.Empty;
        }

        HwInfoComponentProperty nameProperty = boardSection.Properties.Find((property) => property.PropertyType == StringResolver.ResolveString(-406595150));

        if (nameProperty != null) {
            return nameProperty.Description;
        }

        return string.Empty;
    }

    private void SaveEnabledSensors(SensorClass sensorClass) {
        // The list is rebuilt from scratch and replaces the stored one, and it is empty when no
        // sensor of the class is enabled. A class with no case below leaves the settings
        // unchanged.
        List<GpuInfoSnapshot> enabledSensors = ((IEnumerable<ISensor>)this.Sensors.FindAll((sensor) => sensor.SensorClass == sensorClass && sensor.IsEnabled == true)).Select((sensor) => new GpuInfoSnapshot(sensor)).ToList<GpuInfoSnapshot>();

        switch (sensorClass) {
            case SensorClass.Temperature:
                this.settingsProvider.GetSettings().EnabledTemperatureSensors = enabledSensors;
                break;

            case SensorClass.Voltage:
                this.settingsProvider.GetSettings().EnabledVoltageSensors = enabledSensors;
                break;

            case SensorClass.Fan:
                this.settingsProvider.GetSettings().EnabledFanSensors = enabledSensors;
                break;

            case SensorClass.Frequency:
                this.settingsProvider.GetSettings().EnabledFrequencySensors = enabledSensors;
                break;

            case SensorClass.Power:
                this.settingsProvider.GetSettings().EnabledPowerSensors = enabledSensors;
                break;

            case SensorClass.Current:
                this.settingsProvider.GetSettings().EnabledCurrentSensors = enabledSensors;
                break;

            case SensorClass.Usage:
                this.settingsProvider.GetSettings().EnabledUsageSensors = enabledSensors;
                break;

            case SensorClass.Other:
                this.settingsProvider.GetSettings().EnabledOtherSensors = enabledSensors;
                break;
        }
    }

    public void RefreshSensors(bool recordTime, long elapsedMilliseconds) {
        try {
            if (this.pauseMonitoringUpdates) {
                return;
            }

            this.sensorSource.Refresh();

            foreach (ISensor sensor in this.Sensors) {
                // An alert is raised on every refresh while an enabled temperature sensor stays
                // strictly above the threshold. With a threshold of 90, a reading of 90 raises
                // nothing and 91 raises an alert. The formatted threshold goes to SetUnit and the
                // formatted reading to SetIdentifier.
                if (sensor.SensorClass == SensorClass.Temperature && sensor.IsEnabled && this.IsTemperatureAlertValueEnabled && sensor.Value > this.TemperatureAlertValue) {
                    SensorInfo alertInfo = new SensorInfo() {
                        SensorName = sensor.Name
                    };
                    alertInfo.SetUnit(sensor.Formatter(this.TemperatureAlertValue));
                    alertInfo.SetIdentifier(sensor.Formatter(sensor.Value));

                    this.temperatureAlert?.Invoke(this, alertInfo);
                }
            }

            if (this.wheaSensor != null) {
                int currentCount = (int)this.wheaSensor.Value;

                // With a stored count of 3 and a reading of 5, a difference of 2 is reported and 5
                // is stored. A counter that drops gives a negative difference.
                if (this.wheaErrorCount != currentCount) {
                    int difference = currentCount - this.wheaErrorCount;
                    this.wheaErrorCount = (int)this.wheaSensor.Value;

                    ValueHolder holder = new ValueHolder();
                    holder.SetValue(difference);
                    this.wheaErrorChanged?.Invoke(this, holder);
                }
            }

            if (recordTime) {
                this.RecordTime(elapsedMilliseconds);
            }

            // Raised last, after alerts, WHEA changes and the optional time recording.
            this.updateCompleted?.Invoke(this, new EventArgs());
        } catch (TaskCanceledException) {
        }
    }

    public void ClearHistory() {
        // After clearing the times and resetting each sensor, a point at zero seconds is recorded,
        // so the history restarts at 0.
        RecordedTime.Clear();

        foreach (ISensor item in this.Sensors) {
            item.ResetValues();
        }

        this.RecordTime(0L);
    }

    public async Task LoadHistoryAsync(int time) {
        // Times after the given time are dropped and that time is appended. For example, [0,1,2,3]
        // with time 2 becomes [0,1,2,2].
        this.RecordedTime.RemoveAll((recorded) => recorded > time);
        this.RecordedTime.Add(time);

        await Task.Run(() => {
            // FinishRecording runs for all sensors in parallel on the thread pool, so it must
            // tolerate running on several sensors at the same time.
            Parallel.ForEach(this.Sensors, (item) => {
                item.FinishRecording(time);
            });
        });

        return;
    }

    public void SetRefreshInterval(long elapsedMilliseconds) {
        // Refreshes and records a point without raising alerts or events.
        this.sensorSource.Refresh();
        this.RecordTime(elapsedMilliseconds);
    }

    private void RecordTime(long elapsedMilliseconds) {
        // For example, 1500 ms becomes 1.5 seconds.
        double seconds = elapsedMilliseconds / 1000d;
        this.RecordedTime.Add(seconds);

        foreach (ISensor sensor in this.Sensors) {
            sensor.RecordValue(seconds);
        }
    }

    /// <summary>
    /// Clears only the minimum, maximum and average statistics; the recorded history stays.
    /// </summary>
    public void ResetStatistics() {
        foreach (ISensor item in this.Sensors) {
            item.ResetMinValue();
            item.ResetMaxValue();
            item.ResetAvgValue();
        }
    }

    /// <summary>
    /// The Attach and Detach pairs add or remove handlers for the three events raised by
    /// RefreshSensors.
    /// </summary>
    public void AttachSensorObserver(TemperatureAlertHandler handler) {
        this.temperatureAlert += handler;
    }

    public void DetachSensorObserver(TemperatureAlertHandler handler) {
        this.temperatureAlert -= handler;
    }

    public void AttachValueObserver(WheaErrorChangedHandler handler) {
        this.wheaErrorChanged += handler;
    }

    public void DetachValueObserver(WheaErrorChangedHandler handler) {
        this.wheaErrorChanged -= handler;
    }

    public void AttachCoreObserver(UpdateCompletedHandler handler) {
        this.updateCompleted += handler;
    }

    public void DetachCoreObserver(UpdateCompletedHandler handler) {
        this.updateCompleted -= handler;
    }

    private void EnableSavedSensors(SensorClass sensorClass, List<GpuInfoSnapshot> enabledSensors) {
        // A deferred query, re-run by each FirstOrDefault below over the current sensor list.
        IEnumerable<ISensor> classSensors = from item in this.Sensors where item.SensorClass == sensorClass select item;

        foreach (GpuInfoSnapshot enabledSensor in enabledSensors) {
            // For a snapshot with index -1, the first sensor matching device and name is enabled
            // here. The lookup below still runs, and unless some sensor has index -1 it falls back
            // to that same first match.
            if (enabledSensor.LocationIndex == -1) {
                ISensor match = classSensors.FirstOrDefault((candidate) => candidate.DeviceName == enabledSensor.DeviceName && candidate.Name == enabledSensor.Name);

                if (match == null) {
                    continue;
                }

                match.IsEnabled = true;
            }

            // An exact match on device, name and location index is preferred. Otherwise the first
            // device-and-name match is used, so a snapshot whose index changed still enables a
            // sensor. Snapshots with no match are skipped.
            ISensor target = classSensors.FirstOrDefault((candidate) => candidate.DeviceName == enabledSensor.DeviceName && candidate.Name == enabledSensor.Name && candidate.LocationIndex == enabledSensor.LocationIndex);

            if (target == null) {
                target = classSensors.FirstOrDefault((candidate) => candidate.DeviceName == enabledSensor.DeviceName && candidate.Name == enabledSensor.Name);
            }

            if (target != null) {
                target.IsEnabled = true;
            }
        }
    }

    private void ApplySensorFilters(SensorClass sensorClass, List<SensorFilter> filters) {
        List<ISensor> classSensors = ((IEnumerable<ISensor>)this.Sensors).Where((sensor) => sensor.SensorClass == sensorClass).ToList<ISensor>();
        // A sensor is enabled only if at least one filter matches it, so an empty filter list
        // disables every sensor of the class.
        classSensors.ForEach((sensor) => sensor.IsEnabled = filters.Any((filter) => filter.Matches(sensor)));
    }
}
