/*
 * Contract for controlling a 3D GPU test. Callers configure it with a Gpu3dConfig and a name,
 * start it asynchronously, read or set its progress, read its status, and attach status and error
 * handlers through paired Add and Remove methods.
 */
using System;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Gpu3d;

public interface ITestController
{
    int GetProgress();

    Task StartAsync();

    void Configure(Gpu3dConfig config, string name);

    TestStatus GetStatus();

    void SetProgress(int progress);

    void AddStatusHandler(EventHandler<SharedMemoryEventArgs> handler);

    void RemoveStatusHandler(EventHandler<SharedMemoryEventArgs> handler);

    void AddErrorHandler(EventHandler<ProgressEventArgs> handler);

    void RemoveErrorHandler(EventHandler<ProgressEventArgs> handler);
}
