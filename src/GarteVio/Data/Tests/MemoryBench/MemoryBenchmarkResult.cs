/*
 * Memory benchmark result with an id and a benchmark type, both stored without change
 * notification.
 */
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.MemoryBench {
    public sealed class MemoryBenchmarkResult : TestResult {
        private string id;
        private MemoryBenchmarkType memoryBenchmarkType;

        public MemoryBenchmarkResult() {
            // Tags instances as MemoryBenchmark, the value TestResult's JSON subtype mapping uses
            // to restore this class.
            TestType = TestType.MemoryBenchmark;
        }

        public string Id {
            get { return id; }
            set { id = value; }
        }

        public MemoryBenchmarkType MemoryBenchmarkType {
            get { return memoryBenchmarkType; }

            set { memoryBenchmarkType = value; }
        }
    }
}
