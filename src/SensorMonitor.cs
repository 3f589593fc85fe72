/*
 * Builds a set of hardware sensors through an IFanControlProvider and polls them. The constructor
 * reopens the provider with flags taken from the settings and parses the provider's XML info into
 * a tree. It then reads a hardware type count from GetStatus and, for each type, probes sensor
 * slots, keeping each available sensor both in a flat list and in a per-type group. The tree is
 * loaded before probing because CreateSensor receives it. UpdateSensors walks the groups type by
 * type, calling IsRecording on each sensor, and stops for good once a pass takes over a minute.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

public sealed class SensorMonitor : IMonitoringService
{
    private readonly IFanControlProvider machineSensorsPollingService;
    private readonly ISensorFactory sensorFactory;
    /// <summary>
    /// UpdateSensors skips the hardware types listed here; the list starts empty.
    /// </summary>
    private readonly List<int> selectedHardwarePollerTypes;
    private readonly IStorageProvider settingsService;
    private readonly List<ISensorData> rootSensors;
    private readonly List<List<ISensorData>> groupedPolledSensors;
    private HwInfoTreeNode machineSensorCache;
    /// <summary>
    /// Count of hardware types from GetStatus; types run from 0 to one below it and index
    /// groupedPolledSensors.
    /// </summary>
    private readonly int lastHardwareType;
    /// <summary>
    /// Set once an update pass exceeds 60 seconds and never cleared, so later UpdateSensors calls
    /// return at once.
    /// </summary>
    private bool crash;

    public SensorMonitor(
        IFanControlProvider fanControlProvider,
        ISensorFactory sensorFactory,
        IStorageProvider storageProvider)
    {
        this.sensorFactory = sensorFactory;
        settingsService = storageProvider;
        selectedHardwarePollerTypes = [];
        rootSensors = [];
        groupedPolledSensors = [];
        machineSensorsPollingService = fanControlProvider;
        machineSensorsPollingService.Close();
        machineSensorsPollingService.Open(SetInitSdk());
        LoadSensorTree();
        machineSensorsPollingService.Release();
        lastHardwareType = machineSensorsPollingService.GetStatus();
        for(int hardwareType = 0; hardwareType < lastHardwareType; hardwareType++)
        {
            // The group is added before probing, so groupedPolledSensors[hardwareType] exists when
            // PopulateAvailableSensors appends to it.
            groupedPolledSensors.Add([]);
            PopulateAvailableSensors(hardwareType);
        }

        // GetSensors returns rootSensors, which was filled in place during probing; this replaces
        // it with a new list sorted by SensorClass.
        rootSensors = GetSensors().OrderBy(sensor => sensor.SensorClass).ToList();
    }

    public List<ISensorData> GetSensors()
    {
        return rootSensors;
    }

    public HwInfoTreeNode GetSensorTree()
    {
        return machineSensorCache;
    }

    private void SetSensorTree(HwInfoTreeNode sensorTree)
    {
        machineSensorCache = sensorTree;
    }

    public void LoadSensorTree()
    {
        string xmlString = machineSensorsPollingService.GetInfo();
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(xmlString);
        // The tree is built from the first child of the root element; with no root element, null
        // is passed.
        SetSensorTree(new HwInfoTreeNode(xmlDocument.DocumentElement?.FirstChild));
    }

    private uint SetInitSdk()
    {
        // Each enabled setting ORs in its flag; with only drive scan and SMBus enabled, the result
        // is Disable | DiskScanEnable | SmBusEnable.
        uint sdk = MonitoringFlags.Disable;
        if(settingsService.Settings().MonitoringCsmiSasEnable)
            sdk |= MonitoringFlags.DiskSataEnable;
        if(settingsService.Settings().MonitoringDriveScanEnable)
            sdk |= MonitoringFlags.DiskScanEnable;
        if(settingsService.Settings().MonitoringEcEnable)
            sdk |= MonitoringFlags.EmbeddedControllerEnable;
        if(settingsService.Settings().MonitoringGpuI2CEnable)
            sdk |= MonitoringFlags.GpuI2CEnable;
        if(settingsService.Settings().MonitoringImeEnable)
            sdk |= MonitoringFlags.IntelMeiEnable;
        if(settingsService.Settings().MonitoringSmBusEnable)
            sdk |= MonitoringFlags.SmBusEnable;
        if(settingsService.Settings().MonitoringDebugModeEnable)
            sdk |= MonitoringFlags.DebugMode;
        if(settingsService.Settings().MonitoringCorsairAsetekEnable)
            sdk |= MonitoringFlags.CorsairAsetekEnable;
        return sdk;
    }

    private void PopulateAvailableSensors(int hardwareType)
    {
        List<ReadingTypeEnum> readingTypes =
        [
            ReadingTypeEnum.Temperature,
            ReadingTypeEnum.Voltage,
            ReadingTypeEnum.Current,
            ReadingTypeEnum.Power,
            ReadingTypeEnum.Fan,
            ReadingTypeEnum.Frequency,
            ReadingTypeEnum.Usage,
            ReadingTypeEnum.Other
        ];
        machineSensorsPollingService.TrySetMode(hardwareType);
        // Probes 512 slots times 8 reading types, which is 4096 CreateSensor calls per hardware
        // type; sensors that are not available are dropped.
        for(int i = 0; i < 512; i++)
            foreach(ReadingTypeEnum readingTypeEnum in readingTypes)
            {
                ISensorData polledSensor = sensorFactory.CreateSensor(hardwareType, i, GetSensorTree(), readingTypeEnum);
                if(!polledSensor.IsAvailable)continue;
                GetSensors().Add(polledSensor);
                groupedPolledSensors[hardwareType].Add(polledSensor);
            }
    }

    public void UpdateSensors()
    {
        if(crash)return;
        int missingSensorCount;
        Stopwatch stopwatch = new Stopwatch();
        stopwatch.Start();
        machineSensorsPollingService.Release();
        // The loop counter serves as the hardware type index, and TrySetMode selects each type
        // before its sensors are read.
        for(missingSensorCount = 0; missingSensorCount < lastHardwareType; missingSensorCount++)
        {
            int hardwareType = missingSensorCount;
            if(selectedHardwarePollerTypes.Contains(hardwareType))continue;
            machineSensorsPollingService.TrySetMode(hardwareType);
            foreach(ISensorData sensor in groupedPolledSensors[missingSensorCount])
                sensor.IsRecording();
        }

        stopwatch.Stop();
        if(stopwatch.ElapsedMilliseconds > 60000L)
            crash = true;
    }

    public void Close()
    {
        machineSensorsPollingService.EnableSimulation();
    }

    public void Open()
    {
        machineSensorsPollingService.Close();
    }
}
