/*
 * Test result for a CPU benchmark: the constructor tags it with its test type, and Init copies the
 * thread and instruction set settings from a CpuBenchmarkConfig.
 */
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.CpuBench
{
    public class CpuBenchmarkTestResult : TestResult
    {
        public CpuBenchmarkTestResult()
        {
            TestType = TestType.CpuBenchmark;
        }

        /// <summary>
        /// Copies only InstructionSet and Threads; the config's Run value is not carried over, and
        /// Id is not set here.
        /// </summary>
        public void Init(CpuBenchmarkConfig config)
        {
            InstructionSet = config.InstructionSet;
            Threads = config.Threads;
        }

        public string Id { get; set; }
        public CpuBenchmarkThreads Threads { get; set; }
        public CpuLandaraInstructionSet InstructionSet { get; set; }
    }
}
