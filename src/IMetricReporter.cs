public interface IMetricReporter : IDeltaSource<RegisterBlock7, MetricSnapshot>
{
    void Shutdown();
}
