/*
 * Enum naming the top-level navigation areas of the UI.
 */
namespace AppUi
{
    public enum NavigationArea
    {
        TestingArea,
        MonitoringArea,
        SysInfoArea,
        SettingsArea,
        BenchmarkArea
    }
}
