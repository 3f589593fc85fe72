public interface Gpu3dTestEngine : IDeltaSource<CpuCounters, StressBuffer>
{
    void Shutdown();
}
