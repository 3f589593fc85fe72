public interface GpuBackend : IDeltaSource<RegisterBlock10, TimingBuffer>
{
    void Shutdown();
}
