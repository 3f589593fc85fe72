/*
 * Which area a graph size setting applies to. MonitoringArea is the default.
 */
namespace SelneVel.ViewModels.Graph;

public enum GraphSizeSettingEnum
{
    MonitoringArea,
    TestingArea
}
