/*
 * Carries the ManagedPanel involved in a tab change event.
 */
using System;

namespace LANDARA.DesignControls
{
    public class TabChangedEventArgs : EventArgs
    {
        public ManagedPanel Panel;
    }
}
