/*
 * Returns benchmark results as a list of DeviceFilter items, and has a separate check for whether
 * any exist.
 */
using System.Collections.Generic;

public interface IBenchmarkResultsProvider
{
    List<DeviceFilter> GetBenchmarkResults();
    bool HasBenchmarkResults();
}
