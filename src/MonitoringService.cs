/*
 * Drives periodic monitoring with three timers: a one-second statistics timer that refreshes
 * sensors and readings, and monitoring and graph timers whose periods come from user settings. A
 * settings change reconfigures and restarts the matching timer. The monitoring and graph ticks
 * reach subscribers only while the Monitoring setting is on. CompleteRun and CancelRun start the
 * monitoring and graph timers respectively and fire one tick at once, while ResetRun raises Paused
 * and then stops all three timers.
 */
using System;
using GarteVio.Data.Settings;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public sealed class MonitoringService : CollectorContext
{
    private readonly SettingsProvider settingsProvider;
    /// <summary>
    /// Time of the last statistics tick that finished without cancellation; it starts as the
    /// construction time.
    /// </summary>
    private DateTime lastUpdate;
    private readonly HighResolutionTimer statisticsTimer;
    private readonly HighResolutionTimer monitoringTimer;
    private readonly HighResolutionTimer graphTimer;
    private bool isRunning;
    
    public event EventHandler<EmptyEventArgs2> SensorsRefreshed;
    public event EventHandler<EmptyEventArgs> ReadingsRefreshed;
    public event EventHandler<EmptyEventArgs3> MonitoringTick;
    public event EventHandler<ShutdownEventArgs> GraphTick;
    public event EventHandler<EventArgs> Paused;
    
    public MonitoringService (SettingsProvider settingsProvider)
    {
        this.settingsProvider = settingsProvider;
        this.settingsProvider.GetSettings ().PropertyChanged += OnSettingsPropertyChanged;
        SetLastUpdate (DateTime.Now);
        
        // Started right away, unlike the monitoring and graph timers, which are not started in the
        // constructor.
        statisticsTimer = new HighResolutionTimer (1000f);
        statisticsTimer.AddTickHandler (OnStatisticsTimerTick);
        statisticsTimer.Start ();
        
        // Converts the setting to milliseconds: an interval of 2 gives 2000 with a seconds unit
        // and 2 with a milliseconds unit. No minimum is applied at this point.
        monitoringTimer = new HighResolutionTimer (this.settingsProvider.GetSettings ().MonitoringUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? (float) this.settingsProvider.GetSettings ().MonitoringUpdateInterval : (float) (this.settingsProvider.GetSettings ().MonitoringUpdateInterval * 1000));
        monitoringTimer.AddTickHandler (OnMonitoringTimerTick);
        graphTimer = new HighResolutionTimer (this.settingsProvider.GetSettings ().GraphUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? (float) this.settingsProvider.GetSettings ().GraphUpdateInterval : (float) (this.settingsProvider.GetSettings ().GraphUpdateInterval * 1000));
        graphTimer.AddTickHandler (OnGraphTimerTick);
    }

    public DateTime GetLastUpdate ()
    {
        return lastUpdate;
    }
    
    private void SetLastUpdate (DateTime value)
    {
        lastUpdate = value;
    }
    
    public bool GetIsRunning ()
    {
        return isRunning;
    }
    
    public void SetIsRunning (bool value)
    {
        if (isRunning != value)
        {
            isRunning = value;
        }
    }
    
    private void OnGraphTimerTick (object sender, MonitoringTickEventArgs e)
    {
        if (settingsProvider.GetSettings ().Monitoring)
        {
            GraphTick?.Invoke (this, new ShutdownEventArgs ());
        }
    }

    private void OnMonitoringTimerTick (object sender, MonitoringTickEventArgs e)
    {
        if (settingsProvider.GetSettings ().Monitoring)
        {
            MonitoringTick?.Invoke (this, new EmptyEventArgs3 ());
        }
    }

    private void OnStatisticsTimerTick (object sender, MonitoringTickEventArgs e)
    {
        // A TaskCanceledException from either handler is swallowed, and lastUpdate is then not
        // stamped for that tick; otherwise sensors are refreshed before readings.
        try
        {
            SensorsRefreshed?.Invoke (this, new EmptyEventArgs2 ());
            ReadingsRefreshed?.Invoke (this, new EmptyEventArgs ());
            SetLastUpdate (DateTime.Now);
        }
        catch (System.Threading.Tasks.TaskCanceledException)
        {
        }
    }

    private void OnSettingsPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "MonitoringUpdateInterval" || e.PropertyName == "MonitoringUpdateIntervalUnit")
        {
            // Re-reads both interval and unit because either one may have changed; e.g. 50 ms is
            // raised to the 100 ms floor below.
            monitoringTimer.SetInterval (settingsProvider.GetSettings ().MonitoringUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? (float) settingsProvider.GetSettings ().MonitoringUpdateInterval : (float) (settingsProvider.GetSettings ().MonitoringUpdateInterval * 1000));
            if (monitoringTimer.GetIntervalMs () < 100f)
            {
                monitoringTimer.SetInterval (100f);
            }
            // Restarting applies the new period, and the manual tick that follows pushes an update
            // at once instead of waiting a full period.
            monitoringTimer.Stop (true);
            monitoringTimer.Start ();
            OnMonitoringTimerTick (this, new MonitoringTickEventArgs (0.0));
        }
        if (e.PropertyName == "GraphUpdateInterval" || e.PropertyName == "GraphUpdateIntervalUnit")
        {
            graphTimer.SetInterval (settingsProvider.GetSettings ().GraphUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? (float) settingsProvider.GetSettings ().GraphUpdateInterval : (float) (settingsProvider.GetSettings ().GraphUpdateInterval * 1000));
            // Graph updates have a higher floor: a setting of 150 ms becomes 200 ms.
            if (graphTimer.GetIntervalMs () < 200f)
            {
                graphTimer.SetInterval (200f);
            }
            graphTimer.Stop (true);
            graphTimer.Start ();
            OnGraphTimerTick (this, new MonitoringTickEventArgs (0.0));
        }
    }
    
    public void CompleteRun ()
    {
        // Starts the timer only if it is idle, so repeated calls do not restart its period; the
        // immediate tick still fires on every call, subject to the Monitoring setting.
        if (!monitoringTimer.IsRunning ())
        {
            monitoringTimer.Start ();
        }
        OnMonitoringTimerTick (this, new MonitoringTickEventArgs (0.0));
    }
    
    public void CancelRun ()
    {
        if (!graphTimer.IsRunning ())
        {
            graphTimer.Start ();
        }
        OnGraphTimerTick (this, new MonitoringTickEventArgs (0.0));
    }
    
    public void ResetRun ()
    {
        // Subscribers are told first and given 250 ms, during which the calling thread blocks,
        // before the timers stop: graph and monitoring first, then statistics.
        Paused?.Invoke (this, EventArgs.Empty);

        System.Threading.Thread.Sleep (250);
        
        graphTimer.Stop (true);
        monitoringTimer.Stop (true);
        statisticsTimer.Stop (true);
    }
}
