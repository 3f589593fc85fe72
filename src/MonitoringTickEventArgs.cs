/*
 * Carries one double for a timer tick; the manual ticks in MonitoringService pass 0.0.
 */
using System;

public sealed class MonitoringTickEventArgs : EventArgs
{
    private readonly double value;
    
    internal MonitoringTickEventArgs (double elapsedTime)
    {
        value = elapsedTime;
    }
    
    public double GetValue ()
    {
        return value;
    }
}
