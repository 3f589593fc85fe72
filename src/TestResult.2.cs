/*
 * Base result for one test run, holding the error count, the WHEA error count, a score, a hash and
 * a status. Json.NET deserializes it polymorphically: JsonSubtypes reads the TestType property
 * from the JSON and builds the subclass listed for that value in the KnownSubType attributes.
 */
using JsonSubTypes;
using Newtonsoft.Json;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Data.Tests.Memory;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Data.Tests.Landara;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.Tests;

[JsonConverter(typeof(JsonSubtypes), "TestType")]
[JsonSubtypes.KnownSubType(typeof(CpuLandaraTestResult), TestType.CpuLandara)]
[JsonSubtypes.KnownSubType(typeof(CpuLinpackTestResult), TestType.CpuLinpack)]
[JsonSubtypes.KnownSubType(typeof(MemoryTestResult), TestType.Memtest)]
[JsonSubtypes.KnownSubType(typeof(GpuUnrealTestResult), TestType.Gpu3D)]
[JsonSubtypes.KnownSubType(typeof(VramTestResult), TestType.Vram)]
[JsonSubtypes.KnownSubType(typeof(PowerSupplyTestResult), TestType.PowerSupply)]
[JsonSubtypes.KnownSubType(typeof(MonitoringOnlyTestModel), TestType.MonitoringOnly)]
[JsonSubtypes.KnownSubType(typeof(CpuBenchmarkTestResult), TestType.CpuBenchmark)]
[JsonSubtypes.KnownSubType(typeof(MemoryBenchmarkTestResult), TestType.MemoryBenchmark)]
public class TestResult : NotifyPropertyChangedBase {
    public TestResult() { }

    private int _errors;
    private int _wheaErrors;
    private TestStatus _status;
    private int _score;
    private string _hash;

    public int Errors { get => _errors; set => SetStruct(ref _errors, value); }
    public int WheaErrors { get => _wheaErrors; set => SetStruct(ref _wheaErrors, value); }
    public int Score { get => _score; set => SetStruct(ref _score, value); }
    /// <summary>
    /// Hash is assigned straight to its field, bypassing the base-class helper that the other
    /// setters use.
    /// </summary>
    public string Hash { get => _hash; set => _hash = value; }
    public TestStatus Status { get => _status; set => SetStruct(ref _status, value); }
    /// <summary>
    /// The protected setter means only this class and its subclasses assign it. The value written
    /// out is what JsonSubtypes matches against the KnownSubType entries when the JSON is loaded
    /// back.
    /// </summary>
    public TestType TestType { get; protected set; }
}
