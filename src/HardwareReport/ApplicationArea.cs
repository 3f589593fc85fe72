/*
 * Names the application's five areas: testing, monitoring, system info, settings and benchmark.
 */
namespace HardwareReport {
    public enum ApplicationArea {
        TestingArea,
        MonitoringArea,
        SysInfoArea,
        SettingsArea,
        BenchmarkArea
    }
}
