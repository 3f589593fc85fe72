/*
 * CPU benchmark result that adds an id, a thread mode and an instruction set, all stored as plain
 * fields with no change notification.
 */
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.CpuBench {
    public sealed class CpuBenchmarkResult : TestResult {
        private string id;
        private CpuBenchmarkThreads threads;
        private CpuLandaraInstructionSet instructionSet;

        public CpuBenchmarkResult() {
            // Sets the discriminator that TestResult's JSON subtype converter reads to choose this
            // class, here CpuBenchmark.
            TestType = TestType.CpuBenchmark;
        }

        public string Id {
            get { return id; }
            set { id = value; }
        }

        public CpuBenchmarkThreads Threads {
            get { return threads; }

            set { threads = value; }
        }

        public CpuLandaraInstructionSet InstructionSet {
            get { return instructionSet; }

            set { instructionSet = value; }
        }
    }
}
