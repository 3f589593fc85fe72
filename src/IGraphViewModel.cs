/// <summary>
/// The CPU Landara shared-memory channel: run options in, the CLI's results out.
/// </summary>
public interface IGraphViewModel : IDeltaSource<LandaraRunOptions, MemoryBenchmarkBuffer>
{
    void Shutdown();
}
