/*
 * Identifies the six application areas, from testing to stability certificates.
 */
namespace GarteVio.Data.Settings;

public enum AreaEnum
{
    TestingArea,
    MonitoringArea,
    SysInfoArea,
    SettingsArea,
    BenchmarkArea,
    StabilityCertificateArea,
}
