/*
 * Tests the sensor side: ISensorSource reading sensors and the hardware tree, ISensorMonitor
 * raising temperature alerts, the monitoring flags used at start-up, the GPU memory share,
 * HardwareComponent parsing flag sections, and the series store snapshot. The first two tests run
 * on the machine's own data through the StabilityTestModelTests container, so their expected
 * counts follow Environment.ProcessorCount. The others inject a private IDialogService that
 * returns a fixed XML tree and builds one RawHardwareRecord per query.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using GarteVio.Models.SysInfo;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using Xunit;

public class MonitoringTests
{
    [Fact]
    public void Sensors_are_read_through_the_source_from_the_sensor_library()
    {
        var source = StabilityTestModelTests.CreateContainer().GetInstance<ISensorSource>();
        var total = source.GetSensors().Single(sensor => sensor.Name == "Total CPU Usage");
        // The query is lazy and only runs after Refresh; it must find one usage sensor per logical
        // processor.
        var cores = source.GetSensors().Where(sensor => sensor.ReadingLocation == ReadingLocationEnum.CoreThread && sensor.SensorClass == SensorClass.Usage);

        source.Refresh();

        Assert.Equal(DeviceType.Cpu, total.DeviceType);
        Assert.Equal("%", total.Unit);
        Assert.InRange(total.Value, 0, 100);
        Assert.Equal(System.Environment.ProcessorCount, cores.Count());
        // At least one memory sensor must report a value above zero.
        Assert.Contains(source.GetSensors(), sensor => sensor.DeviceType == DeviceType.Memory && sensor.Value > 0);
    }

    [Fact]
    public void The_hardware_tree_is_parsed_into_components()
    {
        var source = StabilityTestModelTests.CreateContainer().GetInstance<ISensorSource>();
        // "computerinformation" must appear exactly once, and its only child must carry CPU flags.
        var computer = source.GetHardwareInfo().FindByName("computerinformation").Single();
        var cores = computer.GetSections().Single(section => section.Name == "CPU Core / Thread");

        Assert.Equal(System.Environment.ProcessorCount.ToString(), cores.GetPropertyStringValueFromEntry("Logic Count"));
        Assert.NotEmpty(computer.GetChildren().Single().Flags);
        Assert.Single(source.GetHardwareInfo().FindByName("Mainboard"));
    }

    [Fact]
    public void A_temperature_above_the_limit_raises_an_alert_on_each_refresh()
    {
        var device = new TestDevice(70);
        var monitor = SysInfoTests.CreateContainer(device).GetInstance<ISensorMonitor>();
        var alerts = new List<SensorInfo>();
        monitor.AttachSensorObserver((sender, info) => alerts.Add(info));
        monitor.Sensors.Single().IsEnabled = true;
        monitor.IsTemperatureAlertValueEnabled = true;
        // With the limit at 80, the four refreshes read 70, 80, 85 and 85. Only readings above the
        // limit alert, so 80 does not, and each refresh at 85 alerts again, which gives 2.
        monitor.TemperatureAlertValue = 80;

        monitor.RefreshSensors(false, 0);
        device.Temperature = 80;
        monitor.RefreshSensors(false, 0);
        device.Temperature = 85;
        monitor.RefreshSensors(false, 0);
        monitor.RefreshSensors(false, 0);

        Assert.Equal(2, alerts.Count);
        // The sensor name comes from the reading's name bytes, "Package".
        Assert.Equal("Package", alerts[0].SensorName);
    }

    [Fact]
    public void The_sensor_library_is_started_with_the_features_the_settings_turn_on()
    {
        var device = new TestDevice(70);
        var container = SysInfoTests.CreateContainer(device);
        var settings = container.GetInstance<SettingsProvider>().GetSettings();
        // EC is turned off and drive scanning on. Initialize records the flags it gets, which must
        // be exactly SmBusEnable and DiskScanEnable.
        settings.MonitoringEcEnable = false;
        settings.MonitoringDriveScanEnable = true;

        // Resolving the source alone starts the library; no other call is made.
        container.GetInstance<ISensorSource>();

        Assert.Equal(MonitoringFlags.SmBusEnable | MonitoringFlags.DiskScanEnable, device.Flags);
    }

    [Fact]
    public void A_gpu_memory_reading_is_shown_as_a_share_of_the_dedicated_memory()
    {
        var device = new GpuMemoryDevice();

        // The tree gives 4096 MB of dedicated memory and the reading is 1024, so the value is 1024
        // / 4096 = 25 percent.
        var sensor = SysInfoTests.CreateContainer(device).GetInstance<ISensorSource>().GetSensors().Single();

        Assert.Equal("% (TDP)", sensor.Unit);
        Assert.Equal(25, sensor.Value);
    }

    [Fact]
    public void A_section_of_flags_with_at_most_one_property_gives_flags_and_no_properties()
    {
        var document = new XmlDocument();
        // The Flags section holds the flags sse and avx plus one other property, Name. The General
        // section holds Cores and Threads with the flag aes between them.
        document.LoadXml("<Cpu>x<SECTION><SHORTNAME>Flags</SHORTNAME><PROPERTY><ENTRY>sse</ENTRY><DESCRIPTION>Flag</DESCRIPTION></PROPERTY>" +
            "<PROPERTY><ENTRY>avx</ENTRY><DESCRIPTION>Flag</DESCRIPTION></PROPERTY><PROPERTY><ENTRY>Name</ENTRY><DESCRIPTION>x</DESCRIPTION></PROPERTY></SECTION>" +
            "<SECTION><SHORTNAME>General</SHORTNAME><PROPERTY><ENTRY>Cores</ENTRY><DESCRIPTION>4</DESCRIPTION></PROPERTY><PROPERTY><ENTRY>aes</ENTRY><DESCRIPTION>Flag</DESCRIPTION></PROPERTY>" +
            "<PROPERTY><ENTRY>Threads</ENTRY><DESCRIPTION>8</DESCRIPTION></PROPERTY></SECTION></Cpu>");

        var component = new HardwareComponent(document.DocumentElement);

        // The flags come back as avx then sse, not in document order, and only from the Flags
        // section. aes and Name are counted as neither flags nor properties.
        Assert.Equal(new[] { "avx", "sse" }, component.Flags);
        Assert.Equal(new[] { "Cores", "Threads" }, component.Properties.Select(property => property.Entry));
    }

    [Fact]
    public void A_saved_snapshot_gives_the_last_status_its_recorded_series()
    {
        var factory = StabilityTestModelTests.CreateContainer().GetInstance<ModelFactory>();
        var series = factory.CreateDialogViewModel();
        series.Name = "Total CPU Usage";
        // Points 40, 70 and 55 give the snapshot a last value of 55, a minimum of 40, a maximum of
        // 70 and an average of (40 + 70 + 55) / 3 = 55.
        series.OxyRealTimePoints = new List<OxyPlot.DataPoint> { new OxyPlot.DataPoint(0, 40), new OxyPlot.DataPoint(1, 70), new OxyPlot.DataPoint(2, 55) };
        var store = factory.CreateDeviceSeriesStore();
        store.SetDeviceSeries(new List<IDeviceSeries> { series, factory.CreateDialogViewModel() });

        var sensor = store.GetDeviceSeries().Cast<ISensorItem>().First();

        Assert.NotSame(series, store.GetDeviceSeries()[1]);
        Assert.Equal("Total CPU Usage", sensor.Name);
        Assert.Equal(new[] { 55d, 40d, 70d, 55d }, new[] { sensor.Value, sensor.MinValue, sensor.MaxValue, sensor.AvgValue });
    }

    /// <summary>
    /// The tree holds only an empty Mainboard node, and GetData marks a record present only for the
    /// first temperature reading, so the monitor sees exactly one sensor. Initialize keeps the
    /// flags it is called with so a test can read them.
    /// </summary>
    private sealed class TestDevice : IDialogService
    {
        public TestDevice(double temperature) { Temperature = temperature; }
        public double Temperature { get; set; }
        public uint Flags { get; private set; }
        public void Initialize(uint id) { Flags = id; }
        public void Reset() { }
        public int GetResultCode() => 1;
        public void SetValue(int value) { }
        public string ReadString(int index) => "";
        public string QueryString() => "<HwInfo><Root><SECTIONS><Mainboard /></SECTIONS></Root></HwInfo>";
        public void Shutdown() { }
        public void Suppress() { }

        public RawHardwareRecord GetData(SensorReading reading, int index, int count)
        {
            var record = new RawHardwareRecord { nameBytes = Encoding.ASCII.GetBytes("C") };
            record.details.Component.FirstNameBytes = Encoding.ASCII.GetBytes("CPU");
            record.details.Reading.nameBytes = Encoding.ASCII.GetBytes("Package");
            record.isPresent = reading.ReadingType == ReadingTypeEnum.Temperature && count == 0;
            record.measurement = Temperature;
            return record;
        }
    }

    /// <summary>
    /// Gives one present record, an Other reading of 1024 in the GPU group, and a tree that lists
    /// 4096 MB of dedicated memory for the adapter.
    /// </summary>
    private sealed class GpuMemoryDevice : IDialogService
    {
        public void Initialize(uint id) { }
        public void Reset() { }
        public int GetResultCode() => 1;
        public void SetValue(int value) { }
        public string ReadString(int index) => "";
        public string QueryString() => "<HwInfo><Root><SECTIONS><GPU><SECTIONS><Adapter>Radeon<SECTION><SHORTNAME>Graphics Processor</SHORTNAME>" +
            SysInfoTests.Property("Dedicated Memory", "4096 MB") + "</SECTION></Adapter></SECTIONS></GPU></SECTIONS></Root></HwInfo>";
        public void Shutdown() { }
        public void Suppress() { }

        public RawHardwareRecord GetData(SensorReading reading, int index, int count)
        {
            var record = new RawHardwareRecord { nameBytes = Encoding.ASCII.GetBytes("MB") };
            record.details.Component.Group = SensorLocationEnum.Gpu;
            record.details.Component.FirstNameBytes = Encoding.ASCII.GetBytes("Radeon");
            record.details.Reading.nameBytes = Encoding.ASCII.GetBytes("GPU D3D Memory Dedicated");
            record.isPresent = reading.ReadingType == ReadingTypeEnum.Other && count == 0;
            record.measurement = 1024;
            return record;
        }
    }
}
