/*
 * Orientation of the monitoring table graph. Vertical is the default.
 */
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Threading;

namespace SelneVel.ViewModels.Monitoring;

public enum MonitoringTableGraphStyle
{
    Vertical,
    Horizontal
}
