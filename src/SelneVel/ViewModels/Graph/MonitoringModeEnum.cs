/*
 * Layouts that combine graphs and a table. SingleLineGraphOnly is the default.
 */
namespace SelneVel.ViewModels.Graph;

public enum MonitoringModeEnum
{
    SingleLineGraphOnly,
    MultiLineGraphOnly,
    SingleLineGraphWithTable,
    MultiLineGraphWithTable,
    TableOnly
}
