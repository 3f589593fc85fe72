/*
 * Holds one BenchmarkToRun value that callers set and read back, with no checks on either side.
 */
using GarteVio.Interfaces.Models.Benchmark;

public sealed class BenchmarkSelection
{
    private BenchmarkToRun _benchmarkToRun;

    public BenchmarkToRun GetBenchmarkToRun()
    {
        return _benchmarkToRun;
    }

    public void SetBenchmarkToRun(BenchmarkToRun benchmarkToRun)
    {
        _benchmarkToRun = benchmarkToRun;
    }
}
