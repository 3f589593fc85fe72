/*
 * Exposes the thread mode and instruction set of the current result when that result is a
 * CpuBenchmarkResult. Otherwise the properties report the Single and Sse defaults. TestType is
 * fixed as CpuBenchmark. Neither property raises a change notification of its own.
 */
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Benchmark.CpuBenchmark {
    public sealed class CpuBenchmarkScore : BenchmarkScore {
        public CpuBenchmarkScore() {}

        public CpuBenchmarkThreads Threads {
            get {
                if (CurrentResult != null) {
                    if (CurrentResult is CpuBenchmarkResult bResult) {
                        return bResult.Threads;
                    }
                }

                // Reached both when there is no result and when the result is another TestResult
                // subtype.
                return CpuBenchmarkThreads.Single;
            }
        }

        public CpuLandaraInstructionSet InstructionSet {
            get {
                if (CurrentResult != null) {
                    if (CurrentResult is CpuBenchmarkResult bResult) {
                        return bResult.InstructionSet;
                    }
                }

                return CpuLandaraInstructionSet.Sse;
            }
        }

        public override TestType TestType => TestType.CpuBenchmark;
    }
}
