/*
 * Tests how the system info services turn the sensor library's hardware tree into counts, CPUs,
 * memory modules, cards and readings. One test reads the real machine and compares it with
 * /proc/cpuinfo. The others build the program's registrations and swap in TestDevice, whose
 * QueryString returns a hand-written XML tree, so each result can be traced to known input.
 */
using System;
using System.IO;
using System.Linq;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using SimpleInjector;
using Xunit;

public class SysInfoTests
{
    /// <summary>
    /// The program's own registrations with the sensor library's device in place of the native one.
    /// </summary>
    internal static Container CreateContainer(IDialogService device)
    {
        var container = StabilityTestModelTests.CreateContainer();
        // Overriding must be allowed before the second IDialogService registration, or
        // SimpleInjector rejects it.
        container.Options.AllowOverridingRegistrations = true;
        container.RegisterInstance(device);
        return container;
    }

    [Fact]
    public void The_cpu_counts_and_instruction_sets_are_read_from_the_sensor_library_hardware_tree()
    {
        var provider = StabilityTestModelTests.CreateContainer().GetInstance<ISystemInfoProvider>();
        // The flags line of /proc/cpuinfo, split on spaces, gives the expected instruction sets.
        // This ties the test to Linux.
        var flags = File.ReadLines("/proc/cpuinfo").First(line => line.StartsWith("flags")).Split(' ');

        Assert.Equal(Environment.ProcessorCount, provider.GetThreadCount());
        Assert.Single(provider.GetCpus());
        Assert.Equal(flags.Contains("avx2"), provider.SupportsAvx2());
        // AVX2 needs the exact "avx2" flag, while any flag starting with "avx512" counts as
        // AVX-512.
        Assert.Equal(flags.Any(flag => flag.StartsWith("avx512")), provider.SupportsAvx512());
    }

    [Fact]
    public void A_feature_counts_when_any_cpu_has_it_and_avx2_needs_its_own_flag()
    {
        // The template has three slots: the CPU's name text, then the contents of its two
        // sections.
        var cpu = "<Cpu>{0}<SECTION><SHORTNAME>-406600525</SHORTNAME>{1}</SECTION><SECTION><SHORTNAME>-406600478</SHORTNAME>{2}</SECTION></Cpu>";
        var device = new TestDevice("<HwInfo><Root><SECTIONS><computerinformation><SECTION><SHORTNAME>CPU Core / Thread</SHORTNAME>" +
            Property("Core Count", "8") + Property("Thread Count", "16") + Property("Logic Count", "12") + "</SECTION><SECTIONS>" +
            string.Format(cpu, "A", Flag("-406600492"), Flag("sse4_2")) +
            string.Format(cpu, "B", Flag("vmx"), Flag("-406600659") + Flag("avx512f")) +
            "</SECTIONS></computerinformation><Mainboard /><Memory /></SECTIONS></Root></HwInfo>");

        var provider = CreateContainer(device).GetInstance<ISystemInfoProvider>();

        // According to this assertion, "Core Count" 8 comes back from GetSensorCount, "Thread
        // Count" 16 from GetCoreCount, and "Logic Count" 12 from GetThreadCount.
        Assert.Equal(new[] { 8, 16, 12 }, new[] { provider.GetSensorCount(), provider.GetCoreCount(), provider.GetThreadCount() });
        Assert.True(provider.IsAvailable());
        Assert.Equal(2, provider.GetCpus().Count);
        Assert.True(provider.IsCpuSupported());
        Assert.True(provider.IsMemorySupported());
        // Neither CPU has an entry named avx2, so AVX2 is false. CPU B's avx512f entry alone makes
        // AVX-512 true for the machine.
        Assert.False(provider.SupportsAvx2());
        Assert.True(provider.SupportsAvx512());
    }

    [Fact]
    public void The_memory_modules_are_the_children_of_the_memory_component()
    {
        // Property writes "{1}" into the string literally, so the later string.Format fills it
        // with each module's Size, which is read back by GetCapacity.
        var module = "<Module>{0}<SECTION><SHORTNAME>GPU</SHORTNAME>" + Property("Type", "DDR4 SDRAM") + Property("Size", "{1}") + "</SECTION></Module>";
        var device = new TestDevice("<HwInfo><Root><SECTIONS><computerinformation /><Mainboard /><Memory><SECTIONS>" +
            string.Format(module, "DIMM 1", "8 GBytes") + string.Format(module, "DIMM 2", "16 GBytes") + "</SECTIONS></Memory></SECTIONS></Root></HwInfo>");

        var memory = CreateContainer(device).GetInstance<IBenchmarkCounters>();

        Assert.Equal(new[] { "8 GBytes", "16 GBytes" }, memory.GetItems().Select(item => item.GetCapacity()));
        Assert.Equal("DDR4 SDRAM", memory.Type);
        // Physical memory comes from the machine, not from the tree, so only a positive value is
        // required.
        Assert.True(memory.GetPhysicalMemoryMiB() > 0);
    }

    [Fact]
    public void A_graphic_cards_total_memory_is_read_in_mib_from_its_memory_size()
    {
        var card = "<Card>{0}<SECTION><SHORTNAME>SYSTEM BOARD</SHORTNAME>" + Property("Build Date", "{1}") + "</SECTION></Card>";
        var device = new TestDevice("<HwInfo><Root><SECTIONS><computerinformation /><Mainboard /><Memory /><Analysis><SECTIONS>" +
            string.Format(card, "GPU 1", "8192 MBytes") + string.Format(card, "GPU 2", "1.5 GBytes") + "</SECTIONS></Analysis></SECTIONS></Root></HwInfo>");

        var gpus = CreateContainer(device).GetInstance<ISysInfoDtoMapper>().GetGpuInfos().Gpus;

        // "8192 MBytes" stays 8192, and "1.5 GBytes" becomes 1.5 × 1024 = 1536.
        Assert.Equal(new[] { 8192d, 1536d }, gpus.Select(gpu => gpu.TotalMemory));
    }

    [Fact]
    public void The_cpu_readings_are_read_from_their_avg_min_max_std_dev_text()
    {
        var device = new TestDevice("<HwInfo><Root><SECTIONS><computerinformation><SECTIONS><Cpu>A" +
            "<SECTION><SHORTNAME>-406598800</SHORTNAME>" + Property("-406600554", "-406600036") + "</SECTION>" +
            "<SECTION><SHORTNAME>-406600612</SHORTNAME>" + Property("-406600192", "45 (avg min 30 max 60 std.dev 2.5)") +
            Property("-406600116", "3600 (avg min 800 max 4200 std.dev 12.5)") + "</SECTION>" +
            "</Cpu></SECTIONS></computerinformation><Mainboard /><Memory /></SECTIONS></Root></HwInfo>");

        var cpu = CreateContainer(device).GetInstance<ISystemInfoProvider>().GetCpus().Single();

        // The expected values are taken from the two reading texts: 45, 30 and 60 from the first,
        // and 12.5 from the second.
        Assert.Equal(new[] { 45f, 30f, 60f, 12.5f }, new[] { cpu.GetTemperature(), cpu.GetPower(), cpu.GetVoltage(), cpu.GetFrequency() });
    }

    /// <summary>
    /// The text goes into the element as is, without XML escaping.
    /// </summary>
    internal static string Property(string entry, string description) =>
        $"<PROPERTY><ENTRY>{entry}</ENTRY><DESCRIPTION>{description}</DESCRIPTION></PROPERTY>";

    private static string Flag(string flag) => Property(flag, "Flag");

    /// <summary>
    /// Every member is a no-op or returns a constant, except QueryString, which returns the tree
    /// given to the constructor.
    /// </summary>
    internal sealed class TestDevice : IDialogService
    {
        private readonly string tree;
        public TestDevice(string tree) { this.tree = tree; }
        public void Initialize(uint id) { }
        public void Reset() { }
        public int GetResultCode() => 0;
        public void SetValue(int value) { }
        public string ReadString(int index) => "";
        public string QueryString() => tree;
        public void Shutdown() { }
        public void Suppress() { }
        public RawHardwareRecord GetData(SensorReading reading, int index, int count) => new RawHardwareRecord();
    }
}
