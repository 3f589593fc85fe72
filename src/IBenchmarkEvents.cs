/*
 * Raises events when a benchmark starts and when it stops.
 */
using System;

public interface IBenchmarkEvents
{
    event EventHandler<EventArgs> OnBenchStarted;

    event EventHandler<EventArgs> OnBenchStopped;
}
