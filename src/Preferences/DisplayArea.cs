/*
 * Five named screen areas; without explicit values, each takes its position from zero.
 */
namespace Preferences
{
    public enum DisplayArea
    {
        TestingArea,
        MonitoringArea,
        SysInfoArea,
        SettingsArea,
        BenchmarkArea,
    }
}
