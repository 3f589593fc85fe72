/*
 * Drives periodic notifications for a monitoring view from three IntervalTimer instances. A
 * one-second state timer, started in the constructor, raises ProgressUpdated and StateUpdated and
 * stamps the time that GetLastUpdated returns. The monitoring and graph timers raise
 * MonitoringUpdated and GraphUpdated, but only while the Monitoring setting is on. Their intervals
 * come from settings and are recomputed when those settings change, which also restarts the timer
 * and fires one tick at once. Start raises Completed, waits, then enables all three timers, while
 * Stop and Reset each restart one timer and fire it immediately.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using GarteVio.Data.Settings;

public sealed class MonitoringRefresher : IEventSubscriptionHost
{
    private readonly IStorageProvider m_StorageProvider;

    /// <summary>
    /// Time of the last state tick, set to now at construction and after each one-second tick;
    /// GetLastUpdated returns it.
    /// </summary>
    private DateTime m_GraphSensorRouteTime;

    private readonly IntervalTimer m_StateUpdatedTimer;

    private readonly IntervalTimer m_MonitoringUpdatedTimer;

    private readonly IntervalTimer m_GraphUpdatedTimer;

    /// <summary>
    /// Only GetEnabled and SetEnabled touch this flag; no timer here reads it, so changing it does
    /// not start or stop anything.
    /// </summary>
    private bool m_IsMoving;

    private event EventHandler<EmptyEventArgs> ProgressUpdated;

    private event EventHandler<EmptyEventArgs2> StateUpdated;

    private event EventHandler<ErrorEventArgs> MonitoringUpdated;

    private event EventHandler<GraphTickArgs> GraphUpdated;

    private event EventHandler<EventArgs> Completed;

    public bool GetEnabled()
    {
        return m_IsMoving;
    }

    public void SetEnabled(bool value)
    {
        if (m_IsMoving == value)
        {
            return;
        }

        m_IsMoving = value;
    }

    public MonitoringRefresher(IStorageProvider storageProvider)
    {
        m_StorageProvider = storageProvider;
        // Changes to the interval settings reach SettingsCenter_PropertyChanged, which retunes the
        // two settings-driven timers while they keep running.
        m_StorageProvider.Settings().PropertyChanged += SettingsCenter_PropertyChanged;

        ModifyGraphSensorRouteTime(DateTime.Now);

        m_StateUpdatedTimer = new IntervalTimer(1000f);
        m_StateUpdatedTimer.TimerElapsed((x, c) =>
        {
            // A TaskCanceledException from a handler is swallowed so the tick ends quietly; any
            // other exception is not caught here and leaves the callback.
            try
            {
                this.ProgressUpdated?.Invoke(this, new EmptyEventArgs());
                this.StateUpdated?.Invoke(this, new EmptyEventArgs2());
                ModifyGraphSensorRouteTime(DateTime.Now);
            }
            catch (TaskCanceledException)
            {
            }
        });
        m_StateUpdatedTimer.Start();
        // Interval in milliseconds: a stored value of 5 with a seconds unit becomes 5000. The
        // value is used as stored here, because the 100 ms floor applies only when a setting
        // changes. This timer is not started here.
        m_MonitoringUpdatedTimer = new IntervalTimer((float)(m_StorageProvider.Settings().MonitoringUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? m_StorageProvider.Settings().MonitoringUpdateInterval : m_StorageProvider.Settings().MonitoringUpdateInterval * 1000));
        m_MonitoringUpdatedTimer.TimerElapsed(this.m_MonitoringUpdatedTimer_ElapsedImpl);
        // Same conversion for the graph timer; its 200 ms floor is likewise applied only on a
        // settings change.
        m_GraphUpdatedTimer = new IntervalTimer((float)(m_StorageProvider.Settings().GraphUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? m_StorageProvider.Settings().GraphUpdateInterval : m_StorageProvider.Settings().GraphUpdateInterval * 1000));
        m_GraphUpdatedTimer.TimerElapsed(this.m_GraphUpdatedTimer_ElapsedImpl);
    }

    public DateTime GetLastUpdated()
    {
        return m_GraphSensorRouteTime;
    }

    private void ModifyGraphSensorRouteTime(DateTime time)
    {
        m_GraphSensorRouteTime = time;
    }

    private void m_GraphUpdatedTimer_ElapsedImpl(object sender, DoubleValueEventArgs e)
    {
        // The Monitoring setting is read on every tick, so turning it off silences GraphUpdated
        // without stopping the timer.
        if (m_StorageProvider.Settings().Monitoring)
        {
            this.GraphUpdated?.Invoke(this, new GraphTickArgs());
        }
    }

    private void m_MonitoringUpdatedTimer_ElapsedImpl(object sender, DoubleValueEventArgs e)
    {
        if (m_StorageProvider.Settings().Monitoring)
        {
            this.MonitoringUpdated?.Invoke(this, new ErrorEventArgs());
        }
    }

    private void SettingsCenter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Example: interval 50 with unit Milliseconds gives 50, which is raised to the 100 ms
        // floor, and interval 2 in seconds gives 2000. After retuning, the timer is enabled,
        // started and ticked once right away so listeners refresh without waiting a full interval.
        if (e.PropertyName == "MonitoringUpdateInterval" || e.PropertyName == "MonitoringUpdateIntervalUnit")
        {
            m_MonitoringUpdatedTimer.SetInterval(m_StorageProvider.Settings().MonitoringUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? m_StorageProvider.Settings().MonitoringUpdateInterval : m_StorageProvider.Settings().MonitoringUpdateInterval * 1000);
            if (m_MonitoringUpdatedTimer.GetInterval() < 100f)
            {
                m_MonitoringUpdatedTimer.SetInterval(100f);
            }
            m_MonitoringUpdatedTimer.SetEnabled(true);
            m_MonitoringUpdatedTimer.Start();
            m_MonitoringUpdatedTimer_ElapsedImpl(this, new DoubleValueEventArgs(0d));
        }
        if (e.PropertyName == "GraphUpdateInterval" || e.PropertyName == "GraphUpdateIntervalUnit")
        {
            m_GraphUpdatedTimer.SetInterval(m_StorageProvider.Settings().GraphUpdateIntervalUnit == MonitoringUpdateIntervalTimeUnit.Milliseconds ? m_StorageProvider.Settings().GraphUpdateInterval : m_StorageProvider.Settings().GraphUpdateInterval * 1000);
            // The graph floor is 200 ms, so a 150 ms setting becomes 200.
            if (m_GraphUpdatedTimer.GetInterval() < 200f)
            {
                m_GraphUpdatedTimer.SetInterval(200f);
            }
            m_GraphUpdatedTimer.SetEnabled(true);
            m_GraphUpdatedTimer.Start();
            m_GraphUpdatedTimer_ElapsedImpl(this, new DoubleValueEventArgs(0d));
        }
    }

    /// <summary>
    /// Makes sure the monitoring timer runs, starting it if it is stopped, then fires one
    /// monitoring tick immediately; that tick is still gated by the Monitoring setting.
    /// </summary>
    public void Stop()
    {
        if (m_MonitoringUpdatedTimer.IsStopped())
        {
            m_MonitoringUpdatedTimer.Start();
        }
        m_MonitoringUpdatedTimer_ElapsedImpl(this, new DoubleValueEventArgs(0d));
    }

    /// <summary>
    /// Same steps as Stop, applied to the graph timer and GraphUpdated.
    /// </summary>
    public void Reset()
    {
        if (m_GraphUpdatedTimer.IsStopped())
        {
            m_GraphUpdatedTimer.Start();
        }
        m_GraphUpdatedTimer_ElapsedImpl(this, new DoubleValueEventArgs(0d));
    }

    public void Start()
    {
        // Completed handlers run synchronously first; the calling thread then blocks for 250 ms
        // before the three timers are enabled.
        this.Completed?.Invoke(this, EventArgs.Empty);
        Thread.Sleep(250);
        m_GraphUpdatedTimer.SetEnabled(true);
        m_MonitoringUpdatedTimer.SetEnabled(true);
        m_StateUpdatedTimer.SetEnabled(true);
    }

    public void AddProgressHandler(EventHandler<EmptyEventArgs> handler)
    {
        ProgressUpdated += handler;
    }

    public void RemoveProgressHandler(EventHandler<EmptyEventArgs> handler)
    {
        ProgressUpdated -= handler;
    }

    public void AddStateHandler(EventHandler<EmptyEventArgs2> handler)
    {
        StateUpdated += handler;
    }

    public void RemoveStateHandler(EventHandler<EmptyEventArgs2> handler)
    {
        StateUpdated -= handler;
    }

    /// <summary>
    /// AddErrorHandler and RemoveErrorHandler work on MonitoringUpdated; AddLogHandler and
    /// RemoveLogHandler, further down, work on GraphUpdated.
    /// </summary>
    public void AddErrorHandler(EventHandler<ErrorEventArgs> handler)
    {
        MonitoringUpdated += handler;
    }

    public void RemoveErrorHandler(EventHandler<ErrorEventArgs> handler)
    {
        MonitoringUpdated -= handler;
    }

    public void AddLogHandler(EventHandler<GraphTickArgs> handler)
    {
        GraphUpdated += handler;
    }

    public void RemoveLogHandler(EventHandler<GraphTickArgs> handler)
    {
        GraphUpdated -= handler;
    }

    public void AddCompletedHandler(EventHandler<EventArgs> handler)
    {
        Completed += handler;
    }

    public void RemoveCompletedHandler(EventHandler<EventArgs> handler)
    {
        Completed -= handler;
    }
}
