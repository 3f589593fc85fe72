/*
 * Serves as the base for persisted test results, with bindable counters for errors, WHEA errors,
 * score, hash and status. Newtonsoft.Json with JsonSubtypes reads the TestType property of the
 * JSON to pick which listed subclass to create, so each result kind needs its own KnownSubType
 * entry mapping its test type to its class.
 */
using JsonSubTypes;
using Newtonsoft.Json;

[JsonConverter(typeof(JsonSubtypes), "TestType")]
[JsonSubtypes.KnownSubType(typeof(GarteVio.Data.Tests.Landara.CpuLandaraTestResult), GarteVio.Models.Tests.TestType.CpuLandara)]
[JsonSubtypes.KnownSubType(typeof(GarteVio.Data.Tests.Linpack.CpuLinpackTestResult), GarteVio.Models.Tests.TestType.CpuLinpack)]
[JsonSubtypes.KnownSubType(typeof(GarteVio.Data.Tests.Memory.MemoryTestResult), GarteVio.Models.Tests.TestType.Memtest)]
[JsonSubtypes.KnownSubType(typeof(GarteVio.Data.Tests.GpuUnreal.GpuUnrealTestResult), GarteVio.Models.Tests.TestType.Gpu3D)]
[JsonSubtypes.KnownSubType(typeof(GarteVio.Data.Tests.Vram.VramTestResult), GarteVio.Models.Tests.TestType.Vram)]
[JsonSubtypes.KnownSubType(typeof(GarteVio.Data.Tests.PowerSupply.PowerSupplyTestResult), GarteVio.Models.Tests.TestType.PowerSupply)]
[JsonSubtypes.KnownSubType(typeof(MonitoringOnlyTest), GarteVio.Models.Tests.TestType.MonitoringOnly)]
[JsonSubtypes.KnownSubType(typeof(GarteVio.Data.Tests.CpuBench.CpuBenchmarkTestResult), GarteVio.Models.Tests.TestType.CpuBenchmark)]
[JsonSubtypes.KnownSubType(typeof(GarteVio.Data.Tests.MemoryBench.MemoryBenchmarkTestResult), GarteVio.Models.Tests.TestType.MemoryBenchmark)]
public class TestResult : ViewModelBase {
	private int errors;
	private int wheaErrors;
	private GarteVio.Data.Tests.TestStatus status;
	private int score;
	private string hash;
	private GarteVio.Models.Tests.TestType testType;

	public TestResult() {
	}

	public int Errors {
		get => errors;
		set => this.SetValue(ref errors, value);
	}

	public int WheaErrors {
		get => wheaErrors;
		set => this.SetValue(ref wheaErrors, value);
	}

	public int Score {
		get => score;
		set => this.SetValue(ref score, value);
	}

	public string Hash {
		get => hash;
		// The string uses SetReference, while the value-typed properties go through SetValue.
		set => this.SetReference(ref hash, value);
	}

	public GarteVio.Data.Tests.TestStatus Status {
		get => status;
		set => this.SetValue(ref status, value);
	}

	public GarteVio.Models.Tests.TestType TestType {
		get => testType;
		// Unlike the other properties, setting TestType raises no change notification, and only
		// this class or its subclasses can set it.
		protected set => testType = value;
	}
}
