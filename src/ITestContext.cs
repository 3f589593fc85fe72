/*
 * Contract that gives access to test options, monitoring source, hardware and schedule info,
 * sensors, monitoring data and a run id, plus an Initialize method.
 */
using System;

public interface ITestContext
{
    ITestOptions GetTestOptions();

    ISysInfoProvider GetMonitoringSource();

    IHardwareComponentInfo GetHardwareInfo();

    IHardwareInfoCollector GetScheduleInfo();

    ISensorProvider GetSensorProvider();

    IMonitoringData GetMonitoringData();

    Guid GetRunId();

    void Initialize();
}
