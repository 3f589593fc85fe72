/*
 * Covers three parts of the benchmark flow: mapping the hardware tree into the uploaded system
 * information, running a memory benchmark against its worker through a named event and a shared
 * memory map, and applying an upload answer to the per-type score slots. The system information
 * test fills a fixed XML template with string.Format; the other tests use the container from
 * StabilityTestModelTests. Both memory benchmark tests extract the worker first and wait for the
 * result to leave Running before checking its status.
 */
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Dto.Benchmark;
using GarteVio.Dto.Benchmark.Memory;
using GarteVio.Dto.Schedule;
using GarteVio.Models.Benchmark.Memory;
using GarteVio.Models.Tests;
using SimpleInjector;
using Xunit;

public class BenchmarkTests
{
    /// <summary>
    /// Logic Count is 12, unlike the core and thread counts, so the test can tell which entry feeds
    /// LogicalCoreCount.
    /// </summary>
    private static readonly string Counts = SysInfoTests.Property("Core Count", "8") + SysInfoTests.Property("Thread Count", "16") + SysInfoTests.Property("Logic Count", "12");

    /// <summary>
    /// Placeholders {1} to {5} take the mainboard general and BIOS sections, the memory section,
    /// the memory module and the GPU slot section. There is no {0}, so the first argument given to
    /// CreateContainer is never used. The GPU name is the text "Radeon 7" inside the Adapter
    /// element.
    /// </summary>
    private static readonly string Tree = "<HwInfo><Root><SECTIONS><computerinformation><SECTION><SHORTNAME>CPU Core / Thread</SHORTNAME>" + Counts + "</SECTION></computerinformation>" +
        "<Mainboard><SECTION><SHORTNAME>General</SHORTNAME>{1}</SECTION><SECTION><SHORTNAME>Bios</SHORTNAME>{2}</SECTION></Mainboard>" +
        "<Memory><SECTION><SHORTNAME>-406594139</SHORTNAME>{3}</SECTION><SECTIONS><Module><SECTION><SHORTNAME>GPU</SHORTNAME>{4}</SECTION></Module></SECTIONS></Memory>" +
        "<Analysis><SECTIONS><Adapter>Radeon 7<SECTION><SHORTNAME>BIOS System Slot</SHORTNAME>{5}</SECTION></Adapter></SECTIONS></Analysis></SECTIONS></Root></HwInfo>";

    /// <summary>
    /// The sections fill the template in order, the first one going to the unused placeholder {0}.
    /// </summary>
    private static Container CreateContainer(params string[] sections) =>
        SysInfoTests.CreateContainer(new SysInfoTests.TestDevice(string.Format(Tree, sections)));

    private static string P(string entry, string description) => SysInfoTests.Property(entry, description);

    [Fact]
    public void The_uploaded_system_information_is_read_from_the_hardware_tree_with_the_memory_timings_in_their_fields()
    {
        // The leading empty string fills {0}. The mainboard name comes from a PROPERTY that also
        // has a TYPE element, and the memory section holds the timing string plus four single
        // values.
        var container = CreateContainer("",
            "<PROPERTY><ENTRY>Model</ENTRY><DESCRIPTION>X570 Board</DESCRIPTION><TYPE>Name</TYPE></PROPERTY>",
            P("Version", "F36") + P("Date", "2023-05-01"),
            P("-406594303", "16-18-18-38") + P("-406594249", "4") + P("-406593591", "7") + P("-406593746", "2T") + P("-406593731", "2"),
            P("No", "1") + P("Type", "DDR4 SDRAM") + P("Size", "16 GBytes") + P("PartCode", "F4-3600"),
            P("System Slot Name", "PCIEX16"));
        var repositories = container.GetInstance<IRepositoryFactory>();

        var sysInfo = container.GetInstance<ISysInfoDtoMapper>().GetSysInfo();

        // The system GUID is the repository's session id, not a value from the tree.
        Assert.Equal(repositories.GetSessionId(), sysInfo.SystemGuid);
        Assert.Equal(12, sysInfo.CpuInfos.LogicalCoreCount);
        Assert.Equal(new[] { "X570 Board", "F36", "2023-05-01" }, new[] { sysInfo.MotherboardInfos.Name, sysInfo.MotherboardInfos.BiosVersion, sysInfo.MotherboardInfos.BiosDate });
        // Sections[1] is the second SECTION under Mainboard, which shows the component keeps its
        // sections in document order.
        Assert.Equal("Bios", sysInfo.MotherboardInfos.Component.Sections[1].Name);
        var memory = sysInfo.MemoryInfos;
        Assert.Equal("16-18-18-38", memory.Timings);
        // 16, 18, 18 and 38 come from splitting "16-18-18-38". 4 and 7 are the next two entries,
        // "2T" is read as a command rate of 2, and the last 2 is the number of channels supported.
        Assert.Equal(new[] { 16, 18, 18, 38, 4, 7, 2, 2 }, new[] { memory.TCl, memory.TRcd, memory.TRp, memory.TRas, memory.TRdRdSc, memory.TRrd, memory.CommandRate, memory.MemoryChannelsSupported });
        var module = Assert.Single(memory.MemorySticks);
        Assert.Equal(new[] { "DDR4 SDRAM", "16 GBytes", "F4-3600" }, new[] { module.Type, module.Size, module.PartNumber });
        var gpu = Assert.Single(sysInfo.GpuInfos.Gpus);
        // The Chipset is taken from the slot section's "System Slot Name" property, "PCIEX16".
        Assert.Equal("Radeon 7", gpu.Name);
        Assert.Equal("PCIEX16", gpu.Chipset);
        Assert.Equal("Adapter", gpu.Component.NodeName);
    }

    [Fact]
    public void A_memory_benchmark_hands_its_request_to_the_worker_follows_its_signals_and_takes_an_end_without_a_score_as_a_crash()
    {
        var container = StabilityTestModelTests.CreateContainer();
        var repositories = container.GetInstance<IRepositoryFactory>();
        StabilityTestModelTests.GetTest<GarteVio.Models.Tests.Memory.Memory>(container, 2);
        var benchmark = StabilityTestModelTests.GetTest<MemoryBenchmark>(container, 9);
        // Released once when OnBenchStarted fires and once when OnBenchStopped fires, so the test
        // can wait for each phase in turn.
        var phases = new SemaphoreSlim(0);
        var lines = new List<TestLogEventArgs>();
        benchmark.OnBenchStarted += (sender, e) => phases.Release();
        benchmark.OnBenchStopped += (sender, e) => phases.Release();
        benchmark.TestLogLineGenerated += (sender, line) => lines.Add(line);
        // Extracts the worker and its prerequisites, and waits for that to end before the
        // benchmark is prepared and started.
        MemoryBenchmark.CopyAndInstallPrerequisites().Wait();

        var result = (MemoryBenchmarkTestResult)benchmark.Prepare(new MemoryBenchmarkConfig { BenchmarkType = MemoryBenchmarkType.Write });
        benchmark.Start(false);

        // The test acts as the worker here. MemoryMappedFile.OpenExisting throws unless the
        // started benchmark has already created "CounterMap0", so this also checks that it did.
        using (var barrier = new EventWaitHandle(false, EventResetMode.AutoReset, "Global\\LANDARA_MEMORY"))
        using (var map = MemoryMappedFile.OpenExisting("CounterMap0"))
        using (var view = map.CreateViewAccessor())
        {
            // The request follows a Block8-sized header. Words 1, 3 and 7 must hold 1, the
            // physical memory in MiB and the Write benchmark type.
            view.Read(Marshal.SizeOf<Block8>(), out RegisterBlock7 request);
            Assert.Equal(new[] { 1ul, (ulong)repositories.GetLicenseRepository().GetPhysicalMemoryMiB(), (ulong)MemoryBenchmarkType.Write }, new[] { request.Word1, request.Word3, request.Word7 });
            // The event is AutoReset, so each Set is one signal. The first must raise
            // OnBenchStarted while the result stays Running, and the second must raise
            // OnBenchStopped; each wait gives up after five seconds.
            barrier.Set();
            Assert.True(phases.Wait(5000));
            Assert.Equal(TestStatus.Running, result.Status);
            barrier.Set();
            Assert.True(phases.Wait(5000));
        }

        // No score is written into the map, so once stopped the result must become Crashed with
        // score 0 and exactly one Error log line.
        StabilityTestModelTests.WaitFor(() => result.Status != TestStatus.Running);

        Assert.Equal(TestStatus.Crashed, result.Status);
        Assert.Equal(0, result.Score);
        Assert.Equal(TestLogLineType.Error, Assert.Single(lines).Type);
    }

    [Fact]
    public void A_memory_benchmark_whose_worker_never_signals_its_start_stays_crashed_when_stopped()
    {
        var container = StabilityTestModelTests.CreateContainer();
        StabilityTestModelTests.GetTest<GarteVio.Models.Tests.Memory.Memory>(container, 2);
        var benchmark = StabilityTestModelTests.GetTest<MemoryBenchmark>(container, 9);
        MemoryBenchmark.CopyAndInstallPrerequisites().Wait();

        // Nothing sets the event, so the start signal never comes. The result leaves Running on
        // its own, and the later Stop must leave it Crashed.
        var result = benchmark.Prepare(new MemoryBenchmarkConfig());
        benchmark.Start(false);
        StabilityTestModelTests.WaitFor(() => result.Status != TestStatus.Running);
        benchmark.Stop().Wait();

        Assert.Equal(TestStatus.Crashed, result.Status);
    }

    [Fact]
    public void A_licensed_upload_answer_gives_its_slot_the_ranks_and_bars_and_a_failure_marks_only_the_waiting_slots()
    {
        // The view model holds one score slot per memory benchmark type; Write and Read are picked
        // out by BenchType.
        var scores = StabilityTestModelTests.CreateContainer().GetInstance<IBenchmarkUploadViewModel>();
        var write = scores.MemoryBenchmarkScores.Single(s => s.BenchType == MemoryBenchmarkType.Write);
        var read = scores.MemoryBenchmarkScores.Single(s => s.BenchType == MemoryBenchmarkType.Read);

        // A licensed answer that carries a result for Write only. Its rank, URL and bar graph
        // should reach the Write slot and leave Read untouched.
        scores.ApplyUploadResult(new SolronorScheduleExecutionUploadResultDto
        {
            UploadStatus = ScheduleUploadStatus.SuccessWithLicense,
            BenchmarkUploadResults = new List<BenchmarkUploadResultDto>
            {
                new BenchmarkUploadResultDto
                {
                    TestType = TestType.MemoryBenchmark,
                    MemoryBenchmarkScoreDto = new MemoryBenchmarkScoreDto { BenchType = MemoryBenchmarkType.Write },
                    Rank = new BenchmarkRankDto { Current = 12, Best = 90, Total = 3400 },
                    Url = "result/1",
                    BarGraphDto = new BenchmarkBarGraphDto { BarGraphItemsDto = new List<BarGraphItemDto> { new BarGraphItemDto { Title = "You", Value = 51000, ToolTips = new List<BarGraphItemToolTipDto>() } } }
                }
            }
        });

        Assert.Equal(ScheduleUploadStatus.SuccessWithLicense, scores.Status);
        // Current, Best and Total come back as position, percentile and total. No same-hardware
        // rank was sent, so that total stays 0.
        Assert.Equal(new[] { 12L, 90L, 3400L }, new[] { write.GlobalRank.GetPosition(), write.GlobalRank.GetPercentile(), write.GlobalRank.GetTotal() });
        Assert.Equal(0L, write.SameHardwareRank.GetTotal());
        Assert.Equal("result/1", write.Url);
        Assert.Equal(51000, Assert.Single(write.BarGraphItems).Value);
        Assert.Equal(0L, read.GlobalRank.GetTotal());

        // Marking Read as Uploading makes it a waiting slot. The error answer reaches only that
        // slot, so Write keeps SuccessWithLicense.
        read.UploadStatus = ScheduleUploadStatus.Uploading;
        scores.ApplyUploadResult(new SolronorScheduleExecutionUploadResultDto { UploadStatus = ScheduleUploadStatus.Error, ErrorMessage = "offline" });

        Assert.Equal(ScheduleUploadStatus.Error, read.UploadStatus);
        Assert.Equal("offline", read.ErrorMessage);
        Assert.Equal(ScheduleUploadStatus.SuccessWithLicense, write.UploadStatus);
    }
}
