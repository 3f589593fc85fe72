/*
 * Base record for test runs: error count, WHEA error count, score, hash, status and test type. The
 * JsonSubtypes converter reads the TestType property to pick which listed subclass to build during
 * deserialization. Each subclass therefore sets its own TestType in its constructor. A new
 * subclass needs both that assignment and a KnownSubType entry here.
 */
using JsonSubTypes;
using Newtonsoft.Json;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Helpers;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests {
    [JsonConverter(typeof(JsonSubtypes), "TestType")]
    [JsonSubtypes.KnownSubType(typeof(Gpu3DTestResult), TestType.Gpu3D)]
    [JsonSubtypes.KnownSubType(typeof(CpuLinpackTestResult), TestType.CpuLinpack)]
    [JsonSubtypes.KnownSubType(typeof(VramTestResult), TestType.Vram)]
    [JsonSubtypes.KnownSubType(typeof(CpuBenchmarkResult), TestType.CpuBenchmark)]
    [JsonSubtypes.KnownSubType(typeof(CpuLandaraTestResult), TestType.CpuLandara)]
    [JsonSubtypes.KnownSubType(typeof(MemoryBenchmarkResult), TestType.MemoryBenchmark)]
    [JsonSubtypes.KnownSubType(typeof(MemoryTestResult), TestType.Memtest)]
    [JsonSubtypes.KnownSubType(typeof(PowerSupplyTestResult), TestType.PowerSupply)]
    [JsonSubtypes.KnownSubType(typeof(MonitoringOnlyTestResult), TestType.MonitoringOnly)]
    public class TestResult : NotifyPropertyChanged {
        private int errors;
        private int wheaErrors;
        private TestStatus status;
        private int score;
        private string hash;
        private TestType testType;

        public TestResult() {}

        /// <summary>
        /// Raises Errors only when the count actually changes; assigning the same value is ignored.
        /// </summary>
        public int Errors {
            get { return errors; }
            set { SetStructField(ref errors, value, null, nameof(Errors)); }
        }

        public int WheaErrors {
            get { return wheaErrors; }
            set { SetStructField(ref wheaErrors, value, null, nameof(WheaErrors)); }
        }

        public int Score {
            get { return score; }
            set { SetStructField(ref score, value, null, nameof(Score)); }
        }

        public string Hash {
            get { return hash; }
            set { hash = value; }
        }

        public TestStatus Status {
            get { return status; }
            set { SetStructField(ref status, value, null, nameof(Status)); }
        }

        /// <summary>
        /// Only this class and its subclasses can set it. The subclasses shown assign it once, in
        /// their constructors.
        /// </summary>
        public TestType TestType {
            get { return testType; }
            protected set { testType = value; }
        }
    }
}
