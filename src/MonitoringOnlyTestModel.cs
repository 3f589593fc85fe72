/*
 * A test result whose type is fixed to monitoring only when it is created.
 */
using GarteVio.Models.Tests;

public sealed class MonitoringOnlyTestModel : TestResult
{
    public MonitoringOnlyTestModel()
    {
        TestType = TestType.MonitoringOnly;
    }
}
