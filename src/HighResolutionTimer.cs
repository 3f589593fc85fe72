using System;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// A special timer class that can be used to call a function at a defined interval.
/// The function will always be called from the same working thread.
/// This avoids accessibility issues that can occur for operations that must be performed from the same thread like input or drawing.
/// </summary>
public sealed class HighResolutionTimer {
    /// <summary>
    /// Millisecond accuracy of this timer
    /// </summary>
    public static readonly double msPerTick = (1000f / Stopwatch.Frequency);

    /// <summary>
    /// Hz Rate at which timer functions
    /// </summary>
    public static readonly double ticksPerSecond = Stopwatch.Frequency;

    /// <summary>
    /// Indiciates if system timer is high resolution or not
    /// </summary>
    public static bool IsHighResolution = Stopwatch.IsHighResolution;

    private EventHandler<MonitoringTickEventArgs> _tick;

    /// <summary>
    /// The field holds the interval in milliseconds. It is volatile so that changes reach the worker
    /// loop.
    /// </summary>
    private volatile float _period;

    private volatile bool _enabled;

    private volatile int _generation;

    private Thread _worker;

    /// <summary>
    /// Number of milliseconds by which the Thread was ahead of the next tick.
    /// Positive value means that the Worker thread still has to wait for the next tick.
    /// </summary>
    private double _drift;

    /// <summary>
    /// <see langword="true"/> to run the worker thread with <see cref="System.Threading.ThreadPriority.Highest"/> <see cref="Thread.Priority"/>.
    /// </summary>
    private bool _highPriority;

    public HighResolutionTimer() : this(1f) { }

    public HighResolutionTimer(TimeSpan interval) {
        SetInterval((float)interval.TotalMilliseconds);
    }

    public HighResolutionTimer(float interval) {
        SetInterval(interval);
    }

    /// <summary>
    /// Registers the tick callback.
    /// </summary>
    public void AddTickHandler(EventHandler<MonitoringTickEventArgs> cbEvent) {
        // This is a lock-free compare-and-swap loop. It retries if another thread changed _tick
        // between the read and the swap, so concurrent registrations are not lost.
        EventHandler<MonitoringTickEventArgs> snapshot = _tick;
        EventHandler<MonitoringTickEventArgs> tempcbEvent;
        do {
            tempcbEvent = snapshot;
            EventHandler<MonitoringTickEventArgs> newcbEvent = (EventHandler<MonitoringTickEventArgs>)Delegate.Combine(tempcbEvent, cbEvent);

            snapshot = Interlocked.CompareExchange(ref _tick, newcbEvent, tempcbEvent);
        } while (snapshot != tempcbEvent);
    }

    /// <summary>
    /// Unregisters the tick callback.
    /// </summary>
    public void RemoveTickHandler(EventHandler<MonitoringTickEventArgs> cbEvent) {
        EventHandler<MonitoringTickEventArgs> snapshot = _tick;
        EventHandler<MonitoringTickEventArgs> tempcbEvent;
        do {
            tempcbEvent = snapshot;
            EventHandler<MonitoringTickEventArgs> newcbEvent =
                (EventHandler<MonitoringTickEventArgs>)Delegate.Remove(tempcbEvent, cbEvent);

            snapshot = Interlocked.CompareExchange(ref _tick, newcbEvent, tempcbEvent);
        } while (snapshot != tempcbEvent);
    }

    public double GetDrift() {
        return _drift;
    }

    public void SetDrift(double v) {
        _drift = v;
    }

    /// <summary>
    /// Gets the timer interval in milliseconds
    /// </summary>
    public float GetIntervalMs() {
        return _period;
    }

    public void SetInterval(float intervalMs) {
        // Zero is allowed and makes the worker tick as fast as it can. Negative values and NaN are
        // rejected.
        if (intervalMs < 0f || float.IsNaN(intervalMs))
            throw new ArgumentOutOfRangeException(nameof(intervalMs));

        _period = intervalMs;
    }

    public bool IsRunning() {
        return _enabled;
    }
        
    public bool GetHighPriority() {
        return _highPriority;
    }
        
    public void SetHighPriority(bool b) {
        _highPriority = b;
    }

    /// <summary>
    /// Starts the timer. The function returns immediately after starting the timer.
    /// The callback will be called from a separate thread.
    /// </summary>
    public void Start() {
        if (_enabled)
            return;

        _enabled = true;
        int generation = ++_generation;

        _worker = new Thread(() => {
                                  float timestamp = 0;
                                  var stopwatch = new Stopwatch();
                                  stopwatch.Start();

                                  while (_enabled && generation == _generation) {
                                      // The deadline is absolute rather than relative to the last
                                      // tick, so lateness does not build up. A late tick is
                                      // followed by immediate catch-up ticks.
                                      timestamp += _period;

                                      double begin;
                                      while (true) {
                                          begin = ElapsedMilliseconds(stopwatch);

                                          SetDrift(timestamp - begin);

                                          // Waiting is staged by how far ahead the thread is:
                                          // spinning under 5 ms for precision, and sleeping above
                                          // that to save CPU.
                                          if (GetDrift() > 0) {
                                              if (GetDrift() < 1)
                                                  Thread.SpinWait(10);
                                              else if (GetDrift() < 5)
                                                  Thread.SpinWait(100);
                                              else {
                                                  if (GetDrift() < 15) Thread.Sleep(1);
                                                  else Thread.Sleep(10);
                                              }

                                              // Stop is noticed during the wait, and the thread
                                              // exits without a final tick.
                                              if (_enabled && generation == _generation)
                                                  continue;

                                              return;
                                          }

                                          break;
                                      }

                                      // delta is how late this tick fired, in milliseconds, and is
                                      // zero or more.
                                      double delta = begin - timestamp;
                                      _tick?.Invoke(this, new MonitoringTickEventArgs(delta));

                                      if (!_enabled || generation != _generation)
                                          return;

                                      // to avoid timestamp roundoff error, start a new stopwatch every hour.
                                      // another solution can be to compute the constants programmatically,
                                      // but this solution is simpler.
                                      if (stopwatch.Elapsed.TotalHours >= 1) {
                                          stopwatch.Restart();
                                          timestamp = 0;
                                      }
                                  }

                                  stopwatch.Stop();
                              }
                             ) { IsBackground = true };

        // Stop does not terminate this thread because Abort may cause the system to crash

        if (_highPriority) _worker.Priority = ThreadPriority.Highest;

        _worker.Start();
    }

    /// <summary>
    /// Stops the timer. Optionally suspends until the timer has been stopped.
    /// </summary>
    public void Stop(bool wait) {
        _enabled = false;
        // Joining from the worker itself would deadlock, so that case is skipped. Join also has no
        // timeout, so it waits for a callback that is still running.
        if (wait && _worker != null && Thread.CurrentThread != _worker && _worker.IsAlive)
            _worker.Join();
    }

    /// <summary>
    /// Calculates the elapsed milliseconds since the Stopwatch instance was started.
    /// </summary>
    /// <param name="sw">The stopwatch.</param>
    private static double ElapsedMilliseconds(Stopwatch sw) {
        // The ticks are converted with the precomputed factor. For example, at a frequency of
        // 10,000,000, 1 tick is 0.0001 ms.
        return sw.ElapsedTicks * msPerTick;
    }
}
