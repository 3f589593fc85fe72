/*
 * Reports the thread mode and instruction set of a CPU benchmark record, read from its current
 * result only when that result is a CpuBenchmarkTestResult.
 */
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;

public sealed class CpuBenchmarkTest : TestRecordBase
{
    public CpuBenchmarkTest()
    {
    }

    public CpuBenchmarkThreads Threads
    {
        get
        {
            if (CurrentResult != null)
                if (CurrentResult is CpuBenchmarkTestResult benchmark)
                    return benchmark.Threads;
            // Single is returned when there is no current result or when it is another result
            // type.
            return CpuBenchmarkThreads.Single;
        }
    }
    public CpuLandaraInstructionSet InstructionSet
    {
        get
        {
            if (CurrentResult != null)
                if (CurrentResult is CpuBenchmarkTestResult benchmark)
                    return benchmark.InstructionSet;
            // Sse is the fallback under the same two conditions.
            return CpuLandaraInstructionSet.Sse;
        }
    }
    public override TestType TestType => TestType.CpuBenchmark;
}
