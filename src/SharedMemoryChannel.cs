/*
 * A base class for a request/response exchange with another process through a named memory-mapped
 * file and a named event. The file holds a Block8 header at offset zero, then a TRequest, then a
 * TResponse. A subclass calls Open first. SetFirstValue then writes the header, the request and a
 * zeroed response, and marks a request pending. Each ReadingsRefreshed tick calls ClearValues
 * while the request stays pending, and ResetValues ends the wait and signals the event. Handlers
 * attached through AddChangedHandler are raised by OnDataReceived.
 */
using System;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Threading;

public abstract class SharedMemoryChannel<TRequest, TResponse> : IDeltaSource<TRequest, TResponse>
    where TRequest : struct
    where TResponse : struct {
    /// <summary>
    /// These are local copies of the request and response; the Read methods refresh them from the
    /// file.
    /// </summary>
    TRequest firstValue;
    TResponse secondValue;
    protected string channelName;
    protected readonly int firstValueSize;
    protected bool isPending;
    protected MemoryMappedFile sharedFile;
    protected EventWaitHandle signal;
    protected Block8 header;
    protected int headerOffset;
    protected int firstValueOffset;
    protected int secondValueOffset;

    event EventHandler<TestEventArgs> received;

    public abstract void SetIndex(int index);

    public virtual void ClearValues() {
        ReadSecondValue();
    }

    protected SharedMemoryChannel(CollectorContext context) {
        firstValueSize = Marshal.SizeOf(typeof(TRequest));
        isPending = false;
        // Slot0 carries this process id. SetFirstValue writes this header, so the peer can tell which
        // process made the request.
        header = new Block8 { Slot0 = (ulong)GetProcessId() };
        // These calls set the local copies only; no file exists until Open runs.
        StoreFirstValue(default(TRequest));
        SetSecondValue(default(TResponse));
        headerOffset = 0;
        // The offsets follow the layout in order. If Block8 were 64 bytes and TRequest 16 bytes,
        // the request would start at 64 and the response at 80.
        firstValueOffset = Marshal.SizeOf<Block8>(header);
        secondValueOffset = Marshal.SizeOf<Block8>(header) + Marshal.SizeOf<TRequest>(GetFirstValue());
        // Readings ticks call ClearValues only while a request is pending, so a subclass
        // polls for a reply between SetFirstValue and ResetValues.
        context.ReadingsRefreshed += OnProgress;
    }

    public TRequest GetFirstValue() {
        return firstValue;
    }

    void StoreFirstValue(TRequest value) {
        firstValue = value;
    }

    public TResponse GetSecondValue() {
        return secondValue;
    }

    protected void SetSecondValue(TResponse value) {
        secondValue = value;
    }

    void OnProgress(object sender, EmptyEventArgs e) {
        if (isPending) {
            ClearValues();
        }
    }

    /// <summary>
    /// Must run before any Read, Write, Reset or SetFirstValue call, since those use sharedFile.
    /// CreateOrOpen lets either process create the mapping, sized to exactly header plus request
    /// plus response. The event starts unsignalled and, being auto-reset, releases one waiter for
    /// each Set.
    /// </summary>
    protected void Open(string name, string signalName) {
        channelName = name;
        sharedFile = MemoryMappedFile.CreateOrOpen(channelName, (long)(Marshal.SizeOf<Block8>(header) + Marshal.SizeOf<TRequest>(GetFirstValue()) + Marshal.SizeOf<TResponse>(GetSecondValue())));
        signal = new EventWaitHandle(false, EventResetMode.AutoReset, signalName);
    }

    protected void WriteHeader(Block8 value) {
        // Each access opens a new view accessor over the whole mapping and disposes it afterwards.
        using (MemoryMappedViewAccessor accessor = sharedFile.CreateViewAccessor()) {
            accessor.Write<Block8>(headerOffset, ref value);
        }
    }

    protected void WriteFirstValue(TRequest value) {
        using (MemoryMappedViewAccessor accessor = sharedFile.CreateViewAccessor()) {
            accessor.Write<TRequest>(firstValueOffset, ref value);
        }
    }

    protected void WriteSecondValue(TResponse value) {
        using (MemoryMappedViewAccessor accessor = sharedFile.CreateViewAccessor()) {
            accessor.Write<TResponse>(secondValueOffset, ref value);
        }
    }

    protected void ReadHeader() {
        using (MemoryMappedViewAccessor accessor = sharedFile.CreateViewAccessor()) {
            Block8 value;
            accessor.Read<Block8>(headerOffset, out value);
            header = value;
        }
    }

    protected void ReadFirstValue() {
        using (MemoryMappedViewAccessor accessor = sharedFile.CreateViewAccessor()) {
            TRequest value;
            accessor.Read<TRequest>(firstValueOffset, out value);
            StoreFirstValue(value);
        }
    }

    protected void ReadSecondValue() {
        using (MemoryMappedViewAccessor accessor = sharedFile.CreateViewAccessor()) {
            TResponse value;
            accessor.Read<TResponse>(secondValueOffset, out value);
            SetSecondValue(value);
        }
    }

    /// <summary>
    /// Unlike ReadSecondValue, this returns the response without updating the local copy.
    /// </summary>
    protected TResponse ReadSecond() {
        using (MemoryMappedViewAccessor accessor = sharedFile.CreateViewAccessor()) {
            TResponse value;
            accessor.Read<TResponse>(secondValueOffset, out value);
            return value;
        }
    }

    /// <summary>
    /// Reset first clears all regions. Writing the response as default means a read made before the
    /// peer answers yields default(TResponse).
    /// </summary>
    public void SetFirstValue(TRequest value) {
        Reset();
        WriteHeader(header);
        WriteFirstValue(value);
        WriteSecondValue(default(TResponse));
        isPending = true;
    }

    /// <summary>
    /// Clearing isPending stops the polling on each tick; Set then releases one thread waiting on
    /// the event.
    /// </summary>
    public void ResetValues() {
        isPending = false;
        signal.Set();
    }

    /// <summary>
    /// Zeroes the local copies and all three mapped regions. The header loses the process id until
    /// SetFirstValue writes it again.
    /// </summary>
    protected void Reset() {
        StoreFirstValue(default(TRequest));
        SetSecondValue(default(TResponse));
        WriteHeader(default(Block8));
        WriteFirstValue(default(TRequest));
        WriteSecondValue(default(TResponse));
    }

    protected int GetProcessId() {
        return Process.GetCurrentProcess().Id;
    }

    public void Shutdown() {
        Reset();
    }

    public void AddChangedHandler(EventHandler<TestEventArgs> handler) {
        received += handler;
    }

    public void RemoveChangedHandler(EventHandler<TestEventArgs> handler) {
        received -= handler;
    }

    /// <summary>
    /// Does nothing when no handler is attached.
    /// </summary>
    protected void OnDataReceived(TestEventArgs e) {
        received?.Invoke(this, e);
    }
}
