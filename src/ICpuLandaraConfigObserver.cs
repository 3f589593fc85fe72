/// <summary>
/// Async executable that receives CPU Landara advanced thread settings through ApplyConfig.
/// </summary>
public interface ICpuLandaraConfigObserver : IAsyncExecutable
{
    void ApplyConfig(CpuLandaraAdvancedThreadSettings settings);
}
