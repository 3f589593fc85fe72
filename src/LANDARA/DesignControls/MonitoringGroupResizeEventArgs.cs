/*
 * Carries the new Hidden state of a group whose collapse state has just changed.
 */
namespace LANDARA.DesignControls
{
    using System;

    public class MonitoringGroupResizeEventArgs : EventArgs
    {
        public bool Hidden;

        public MonitoringGroupResizeEventArgs()
        {
        }

        public MonitoringGroupResizeEventArgs(bool hidden)
        {
            this.Hidden = hidden;
        }
    }
}
