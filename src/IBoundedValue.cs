/*
 * Holds two struct-typed values that are read separately, with values of the first type being
 * sent. SharedMemoryEventArgs handlers can be added and removed, and Dispatch takes an int
 * timeout.
 */
using System;

public interface IBoundedValue<TFirst, TSecond>
    where TFirst : struct
    where TSecond : struct
{
    TFirst GetFirstValue();

    TSecond GetSecondValue();

    void Send(TFirst value);

    void Complete();

    void OnSignalReceived();

    void AddReceivedHandler(EventHandler<SharedMemoryEventArgs> handler);

    void RemoveReceivedHandler(EventHandler<SharedMemoryEventArgs> handler);

    void Dispatch(int timeout);
}
