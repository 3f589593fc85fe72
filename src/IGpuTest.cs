/// <summary>
/// Contract for a GPU test that is configured, bound to a GPU index, run asynchronously and queried
/// for its status. Completion and progress handlers attach and detach through paired methods rather
/// than C# events.
/// </summary>
public interface IGpuTest
{
    System.Threading.Tasks.Task RunGpuTestAsync();
    
    void Configure(GarteVio.Data.Tests.GpuUnreal.GpuUnrealConfig p0, string p1, bool p2);
    int GpuIndex { get; }
    
    
    GarteVio.Data.Tests.TestStatus GetStatus();
    void SetGpuIndex(int p0);
    void AttachCompletedHandler(System.EventHandler<TestEventArgs> p0);
    void DetachCompletedHandler(System.EventHandler<TestEventArgs> p0);
    void AttachProgressHandler(System.EventHandler<IndexEventArgs> p0);
    void DetachProgressHandler(System.EventHandler<IndexEventArgs> p0);
}
