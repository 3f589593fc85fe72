/*
 * Holds the settings of one CPU benchmark entry: which benchmark to run, its thread setting and
 * its instruction set, which CpuBenchmarkTestResult.Init copies.
 */
using GarteVio.Interfaces.Models.Benchmark;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

namespace GarteVio.Data.Tests.CpuBench
{
    public class CpuBenchmarkConfig : Placeholder
    {
        public BenchmarkToRun Run { get; set; }
        public CpuBenchmarkThreads Threads { get; set; }
        public CpuLandaraInstructionSet InstructionSet { get; set; }
    }
}
