/*
 * Reports the benchmark type of the current result when it is a MemoryBenchmarkResult, and Read
 * when there is no result or another result type. TestType is MemoryBenchmark.
 */
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Benchmark.MemoryBenchmark {
    public sealed class MemoryBenchmarkScore : BenchmarkScore {
        public MemoryBenchmarkScore() {}

        public override TestType TestType => TestType.MemoryBenchmark;

        public MemoryBenchmarkType BenchType {
            get {
                if (CurrentResult != null) {
                    if (CurrentResult is MemoryBenchmarkResult bResult) {
                        return bResult.MemoryBenchmarkType;
                    }
                }

                return MemoryBenchmarkType.Read;
            }
        }
    }
}
