/*
 * A test result whose type is fixed to monitoring-only at construction.
 */
using GarteVio.Models.Tests;

public sealed class MonitoringOnlyTest : TestResult
{
    public MonitoringOnlyTest()
    {
        TestType = TestType.MonitoringOnly;
    }
}
