/*
 * Wraps the native library behind ISensorSource. The constructor initializes the library with
 * flags from the monitoring settings, loads the hardware tree from the XML the library returns,
 * reads how many hardware types there are and probes each type for sensors. Sensors are kept in
 * two lists: one sorted by sensor class for GetSensors, and one per hardware type so that Refresh
 * can select each type once and then have that type's sensors read. Reset, Stop and Release pass
 * straight to the library.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

/// <summary>
/// The sensors and hardware tree of the native sensor library. The sensors are probed once, at
/// construction, and read again per hardware type on each Refresh.
/// </summary>
public sealed class SensorSource : ISensorSource
{
    private readonly IDialogService nativeLibrary;
    private readonly ModelFactory modelFactory;
    private readonly SettingsProvider settingsProvider;
    private readonly List<ISensor> sensors = new List<ISensor>();
    private readonly List<List<ISensor>> sensorsByHardwareType = new List<List<ISensor>>();
    private readonly int hardwareTypeCount;
    private HardwareComponent hardware;

    public SensorSource(IDialogService nativeLibrary, ModelFactory modelFactory, SettingsProvider settingsProvider)
    {
        this.nativeLibrary = nativeLibrary;
        this.modelFactory = modelFactory;
        this.settingsProvider = settingsProvider;
        nativeLibrary.Reset();
        nativeLibrary.Initialize(GetInitFlags());
        // Reload must run before the probing loop, because AddAvailableSensors hands the loaded
        // hardware tree to every sensor it creates.
        Reload();
        nativeLibrary.Shutdown();
        // The type count is read only after this Shutdown call; it sizes both the per-type lists
        // and the loop in Refresh.
        hardwareTypeCount = nativeLibrary.GetResultCode();
        for (int hardwareType = 0; hardwareType < hardwareTypeCount; hardwareType++)
        {
            sensorsByHardwareType.Add(new List<ISensor>());
            AddAvailableSensors(hardwareType);
        }
        // OrderBy is stable, so sensors of the same class keep their probing order; the per-type
        // lists are not reordered.
        sensors = sensors.OrderBy(sensor => sensor.SensorClass).ToList();
    }

    public HardwareComponent GetHardwareInfo()
    {
        return hardware;
    }

    public List<ISensor> GetSensors()
    {
        return sensors;
    }

    public void Reload()
    {
        var document = new XmlDocument();
        document.LoadXml(nativeLibrary.QueryString());
        // LoadXml throws on malformed or empty XML; a root element with no child passes null to
        // HardwareComponent.
        hardware = new HardwareComponent(document.DocumentElement?.FirstChild);
    }

    public void Refresh()
    {
        nativeLibrary.Shutdown();
        for (int hardwareType = 0; hardwareType < hardwareTypeCount; hardwareType++)
        {
            nativeLibrary.SetValue(hardwareType);
            foreach (ISensor sensor in sensorsByHardwareType[hardwareType])
            {
                sensor.HasValues();
            }
        }
    }

    public void Reset()
    {
        nativeLibrary.Reset();
    }

    public void Stop()
    {
        nativeLibrary.Suppress();
    }

    public void Release()
    {
        nativeLibrary.Shutdown();
    }

    private uint GetInitFlags()
    {
        var settings = settingsProvider.GetSettings();
        // Each enabled setting ORs in one flag on top of Disable, so with only the EC and SMBus
        // settings on the result is Disable | EmbeddedControllerEnable | SmBusEnable.
        uint flags = MonitoringFlags.Disable;
        if (settings.MonitoringCsmiSasEnable)
            flags |= MonitoringFlags.DiskSataEnable;
        if (settings.MonitoringDriveScanEnable)
            flags |= MonitoringFlags.DiskScanEnable;
        if (settings.MonitoringEcEnable)
            flags |= MonitoringFlags.EmbeddedControllerEnable;
        if (settings.MonitoringGpuI2CEnable)
            flags |= MonitoringFlags.GpuI2CEnable;
        if (settings.MonitoringImeEnable)
            flags |= MonitoringFlags.IntelMeiEnable;
        if (settings.MonitoringSmBusEnable)
            flags |= MonitoringFlags.SmBusEnable;
        if (settings.MonitoringDebugModeEnable)
            flags |= MonitoringFlags.DebugMode;
        if (settings.MonitoringCorsairAsetekEnable)
            flags |= MonitoringFlags.CorsairAsetekEnable;
        return flags;
    }

    private void AddAvailableSensors(int hardwareType)
    {
        var readingTypes = new[]
        {
            ReadingTypeEnum.Temperature, ReadingTypeEnum.Voltage, ReadingTypeEnum.Current, ReadingTypeEnum.Power,
            ReadingTypeEnum.Fan, ReadingTypeEnum.Frequency, ReadingTypeEnum.Usage, ReadingTypeEnum.Other
        };
        nativeLibrary.SetValue(hardwareType);
        // Every index from 0 to 511 is tried with each of the eight reading types, 4096 candidates
        // per hardware type; only those reporting IsAvailable are kept, and they go into both
        // lists.
        for (int index = 0; index < 512; index++)
        {
            foreach (ReadingTypeEnum readingType in readingTypes)
            {
                ISensor sensor = modelFactory.CreateSensorReading(hardwareType, index, hardware, readingType);
                if (!sensor.IsAvailable)
                    continue;
                sensors.Add(sensor);
                sensorsByHardwareType[hardwareType].Add(sensor);
            }
        }
    }
}
