/*
 * Declares test and factory contracts. Several test interfaces extend ITest with
 * INotifyPropertyChanged and each exposes its own config type. GpuWorker takes a config, runs
 * asynchronously and reports progress and status through handler pairs. ModelFactory is the one
 * place declared to create sensors, log lines, schedules, executions and workers, and it returns
 * each as an interface.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Data.Tests.Vram;
using GarteVio.Models.Schedule;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

/// <summary>
/// Each test's Config is get-only, so it cannot be replaced through these interfaces.
/// </summary>
public interface ITestExecutor : ITest, INotifyPropertyChanged
{
    VramConfig Config { get; }
}

/// <summary>
/// IBenchmarkTest also takes IBenchmarkTest2's start and stop events.
/// </summary>
public interface IBenchmarkTest : ITest, INotifyPropertyChanged, IBenchmarkTest2
{
    CpuBenchmarkConfig Config { get; }
    CpuBenchmarkTestResult TestResult { get; }
}

public interface IBenchmarkTest2
{
    event EventHandler<EventArgs> OnBenchStarted;
    event EventHandler<EventArgs> OnBenchStopped;
}

public interface IPowerSupplyTest : ITest, INotifyPropertyChanged
{
    PowerSupplyConfig Config { get; }
}

/// <summary>
/// IMonitoringTest adds no members of its own.
/// </summary>
public interface IMonitoringTest : ITest, INotifyPropertyChanged
{
}

public interface GpuWorker
{
    int GetRunCount();
    Task RunAsync();
    void Configure(Gpu3dConfig config, string name);
    TestStatus GetStatus();
    void SetProgress(int progress);
    /// <summary>
    /// Progress handlers take TestEventArgs and status handlers take IndexEventArgs, so the two
    /// pairs are not interchangeable.
    /// </summary>
    void AddProgressHandler(EventHandler<TestEventArgs> handler);
    void RemoveProgressHandler(EventHandler<TestEventArgs> handler);
    void AddStatusHandler(EventHandler<IndexEventArgs> handler);
    void RemoveStatusHandler(EventHandler<IndexEventArgs> handler);
}

public interface IDialogService
{
    void Initialize(uint id);
    void Reset();
    int GetResultCode();
    void SetValue(int value);
    string ReadString(int index);
    /// <summary>
    /// GetData takes a reading plus an int index and count, and returns one RawHardwareRecord.
    /// </summary>
    RawHardwareRecord GetData(SensorReading reading, int index, int count);
    string QueryString();
    void Shutdown();
    void Suppress();
}

public interface FormattedLogLine : ILogLine
{
    string GetMessage();
    string GetDetails();
    /// <summary>
    /// The message and its object[] args are passed as separate values.
    /// </summary>
    void SetLine(TimeSpan time, TestLogLineType type, string message, string details, object[] args);
}

public interface ModelFactory
{
    ICpuInfo CreateTestRunner(HardwareComponent component, int index);
    IHwInfoDescriptor CreateHwInfoDescriptor(HardwareComponent component);
    /// <summary>
    /// The arguments match ISensor.Initialize one for one, and the same holds for
    /// CreateFormattedLogLine and FormattedLogLine.SetLine.
    /// </summary>
    ISensor CreateSensorReading(int sensorId, int index, HardwareComponent component, ReadingTypeEnum readingType);
    FormattedLogLine CreateFormattedLogLine(TimeSpan time, TestLogLineType type, string message, string details, object[] args);
    IGpuTest CreateThreadInfo(int index);
    IMemoryModuleInfo CreateOutputSink(HardwareComponent component);
    IDeviceSeries CreateDialogViewModel();
    ITestLogListener CreateTestLogLine(TestLogLineType type, TimeSpan time, string message);
    PeriodExecution2 CreatePeriodExecution();
    ScheduleExecution CreateTestRun();
    ExecutionDto CreateMonitoringViewModel();
    ITestSchedulePeriod CreateSchedulePeriod();
    IDeviceSeriesStore CreateDeviceSeriesStore();
    ISchedule CreateSchedule(LandaraScheduleType scheduleType);
    /// <summary>
    /// This overload takes an existing schedule and a bool, while the other builds one from a
    /// LandaraScheduleType.
    /// </summary>
    ISchedule CreateSchedule(ISchedule schedule, bool copy);
    /// <summary>
    /// Both CreateGpuWorker and CreateThreadInfo take only an int index.
    /// </summary>
    GpuWorker CreateGpuWorker(int index);
}
