using System;
using System.Timers;

/// <summary>
/// A repeating timer on the thread pool; the interval is in milliseconds.
/// </summary>
public sealed class IntervalTimer
{
    /// <summary>
    /// AutoReset is true, so Elapsed repeats until the timer is disabled; it is not started by the
    /// constructor.
    /// </summary>
    private readonly Timer _timer;
    private float _interval;

    /// <summary>
    /// The timer stays disabled until Start or SetEnabled(true) is called.
    /// </summary>
    public IntervalTimer(float interval)
    {
        _timer = new Timer { AutoReset = true };
        SetInterval(interval);
    }

    /// <summary>
    /// Each call adds another handler, and none is ever removed. The value passed is the lag in ms
    /// between the signal and the handler running, which runs on a pool thread.
    /// </summary>
    public void TimerElapsed(EventHandler<DoubleValueEventArgs> handler)
    {
        _timer.Elapsed += (sender, e) => handler(this, new DoubleValueEventArgs((DateTime.Now - e.SignalTime).TotalMilliseconds));
    }

    /// <summary>
    /// Returns the value as set, before clamping, so it can be below the timer's real period.
    /// </summary>
    public float GetInterval() => _interval;

    public void SetInterval(float interval)
    {
        _interval = interval;
        // The timer requires a positive interval, so values under 1 ms run at 1 ms. For example,
        // SetInterval(0) fires every 1 ms while GetInterval still returns 0.
        _timer.Interval = Math.Max(interval, 1f);
    }

    public void SetEnabled(bool enabled) => _timer.Enabled = enabled;

    public bool IsStopped() => !_timer.Enabled;

    public void Start() => _timer.Start();
}
