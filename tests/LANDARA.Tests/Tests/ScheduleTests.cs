/*
 * Tests that ScheduleMapper keeps a custom schedule's periods through a save to JSON and a load
 * back. This includes each period's own config and the schedule's total duration, and it still
 * holds after a period is removed and the schedule is saved again.
 */
using System;
using System.IO;
using System.Linq;
using GarteVio.Dto.Schedule;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Schedule;
using GarteVio.Models.Tests;
using Newtonsoft.Json;
using SimpleInjector;
using Xunit;

public class ScheduleTests
{
    /// <summary>
    /// The container holds only what the mapper needs to build a schedule and its periods. The
    /// other mapper dependencies are passed as null, so this path must not use them.
    /// </summary>
    private static ScheduleMapper CreateMapper()
    {
        var container = new Container();
        var modelFactory = new ObjectFactory(container);
        // A factory delegate supplies the schedule, because its constructor takes the model
        // factory and two nulls.
        container.Register<ISchedule>(() => new ScheduleConfigViewModel(modelFactory, null, null), Lifestyle.Transient);
        container.Register<ITestSchedulePeriod, TestProfile>(Lifestyle.Transient);
        return new ScheduleMapper(null, modelFactory, null, null, null, new StabilityCertificateMapper());
    }

    private static ISchedule SaveAndLoad(ScheduleMapper mapper, ISchedule schedule, string file)
    {
        // Serializes the mapper's DTO to the file and maps it back, so each save and load goes
        // through real Json.NET text.
        File.WriteAllText(file, JsonConvert.SerializeObject(mapper.GetLandaraSchedule(schedule), Formatting.Indented));
        return mapper.MapLandaraSchedule(JsonConvert.DeserializeObject<LandaraScheduleDto>(File.ReadAllText(file)));
    }

    [Fact]
    public void A_schedule_is_saved_loaded_and_keeps_its_periods_after_one_is_deleted()
    {
        var mapper = CreateMapper();
        var file = Path.GetTempFileName();
        // Mapping an empty custom DTO gives a schedule with no periods to add to.
        var schedule = mapper.MapLandaraSchedule(new LandaraScheduleDto { ScheduleType = LandaraScheduleType.Custom });
        var cpu = new TestProfile { TestType = TestType.CpuLandara, IsInfinite = false, Duration = TimeSpan.FromMinutes(10) };
        cpu.CpuLandaraConfig.DataSet = CpuLandaraDataSet.Small;
        var vram = new TestProfile { TestType = TestType.Vram };
        vram.VramConfig.MemoryInPercent = 50;
        schedule.Periods.Add(cpu);
        schedule.Periods.Add(vram);
        schedule.Periods.Add(new TestProfile { TestType = TestType.MonitoringOnly, IsInfinite = false, Duration = TimeSpan.FromMinutes(2) });

        var loaded = SaveAndLoad(mapper, schedule, file);
        Assert.Equal("CpuLandara Vram MonitoringOnly", string.Join(" ", loaded.Periods.Select(p => p.TestType)));
        Assert.Equal(50, loaded.Periods[1].VramConfig.MemoryInPercent);
        // A MonitoringOnly period's config is the plain DefaultSettingsModel.
        Assert.IsType<DefaultSettingsModel>(loaded.Periods[2].CreateTestConfig());

        // Removing the middle period checks that the remaining periods keep their order and
        // settings.
        loaded.Periods.RemoveAt(1);
        var reloaded = SaveAndLoad(mapper, loaded, file);
        File.Delete(file);

        Assert.Equal("CpuLandara MonitoringOnly", string.Join(" ", reloaded.Periods.Select(p => p.TestType)));
        Assert.Equal(CpuLandaraDataSet.Small, reloaded.Periods[0].CpuLandaraConfig.DataSet);
        Assert.Equal(TimeSpan.FromMinutes(10), reloaded.Periods[0].Duration);
        Assert.False(reloaded.Periods[0].IsInfinite);
        // Only the finite periods are left: 10 min + 2 min = 12 min.
        Assert.Equal(TimeSpan.FromMinutes(12), reloaded.TotalDuration);
    }
}
