public interface IAppConfig : IDeltaSource<CpuTimeSample, PerfSnapshot>
{
    void Shutdown();
}
