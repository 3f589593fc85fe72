/*
 * Contract for a component that can be enabled or disabled, started, stopped and reset. Callers
 * attach and detach handlers for progress, state, error, completion and log events through paired
 * Add and Remove methods rather than through C# events, so every handler added should later be
 * removed through its matching method.
 */
using System;

public interface IEventSubscriptionHost
{
    bool GetEnabled();

    void SetEnabled(bool enabled);

    void AddProgressHandler(EventHandler<EmptyEventArgs> handler);

    void RemoveProgressHandler(EventHandler<EmptyEventArgs> handler);

    void AddStateHandler(EventHandler<EmptyEventArgs2> handler);

    void RemoveStateHandler(EventHandler<EmptyEventArgs2> handler);

    void Start();

    void AddErrorHandler(EventHandler<ErrorEventArgs> handler);

    void RemoveErrorHandler(EventHandler<ErrorEventArgs> handler);

    void Stop();

    void Reset();

    void AddCompletedHandler(EventHandler<EventArgs> handler);

    void RemoveCompletedHandler(EventHandler<EventArgs> handler);

    void AddLogHandler(EventHandler<GraphTickArgs> handler);

    void RemoveLogHandler(EventHandler<GraphTickArgs> handler);
}
