using System.Collections.Generic;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.Tests;
using Xunit;

public class StabilityTestModelTests
{
    [Fact]
    public void Monitoring_only_accepts_its_own_config_and_stops_with_a_log_line()
    {
        ITest test = new GarteVio.Models.Tests.MonitoringOnly.MonitoringOnly();
        var lines = new List<TestLogEventArgs>();
        test.TestLogLineGenerated += (sender, line) => lines.Add(line);

        Assert.Null(test.Prepare(new VramConfig()));
        var result = test.Prepare(new TestProfile { TestType = TestType.MonitoringOnly }.CreateTestConfig());
        test.Start(false);
        test.Stop().Wait();

        Assert.IsType<MonitoringOnlyTestModel>(result);
        Assert.Equal(TestStatus.Stopped, result.Status);
        Assert.Equal(TestLogLineType.Info, Assert.Single(lines).Type);
    }
}
