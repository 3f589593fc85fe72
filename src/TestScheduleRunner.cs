/*
 * Runs a test schedule as a Stateless state machine that moves from Idle to PrepareRun, then into
 * PeriodExecution once per schedule period, then optionally to Upload, and finally to Done. Each
 * period starts the test registered for its test type. The period ends when a high-resolution
 * timer runs out, when a benchmark reports that it is done, or when a parameterized Stop trigger
 * fires. Callbacks from the collector context and the sensor monitor check readings, crashes,
 * errors, temperature and WHEA counts, and can fire Stop with a result reason. The current period
 * index, two stopwatches and the Execution object are shared by every handler, and
 * StartScheduleAsync creates Execution before it fires Start.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Landara;
using GarteVio.Interfaces.Models.Tests;
using GarteVio.Models.Schedule;
using GarteVio.Models.Tests;
using Stateless;

public sealed class TestScheduleRunner : NotifyPropertyChangedBase, IScheduleExecutor
{
    private readonly CollectorContext collectorContext;
    /// <summary>
    /// The state itself lives in monitoringState, which the machine reads and writes through the
    /// accessor and mutator lambdas passed to its constructor.
    /// </summary>
    private readonly StateMachine<TestMachineState, TestTrigger> machine;
    /// <summary>
    /// Measures the whole run and is not reset between periods, so it supplies the shared time axis
    /// for StartX, EndX, benchmark timestamps and log lines.
    /// </summary>
    private readonly Stopwatch executionStopwatch;
    /// <summary>
    /// Measures only the current period; OnPeriodEnded copies it into ExecutedDuration and resets
    /// it.
    /// </summary>
    private readonly Stopwatch stopwatch;
    private readonly IScheduleDtoMapper scheduleDtoMapper;
    private readonly IRepositoryFactory repositoryFactory;
    private readonly ISensorMonitor sensorMonitor;
    private readonly SettingsProvider settingsProvider;
    private readonly ModelFactory modelFactory;
    private readonly IBenchmarkUploadViewModel benchmarkUploadViewModel;
    private readonly ITestRunner testRunner;
    private readonly IStateStore stateStore;
    private readonly Dispatcher dispatcher;
    private readonly ICommandLineOptions commandLineOptions;
    private readonly ExecutionLogger executionLogger;
    private readonly List<IBenchmarkTest2> benchTests;
    private readonly ILocalizer localizer;
    private TestMachineState monitoringState;
    private bool isScheduleExecuting;
    /// <summary>
    /// Set to -1 by OnPrepareRun and incremented on each entry to PeriodExecution, so the first
    /// period uses index 0.
    /// </summary>
    private int periodIndex;
    private TestResult testResult;
    private ScheduleExecution executionResult;
    private HighResolutionTimer periodTimer;
    /// <summary>
    /// Starts as true and is set to true again when the run ends.
    /// </summary>
    private bool isCompleted;
    private Task saveTask;
    /// <summary>
    /// The Stop trigger with a ScheduleExecutionResult argument; the argument reaches OnPeriodEnded
    /// through transition.Parameters and becomes the run result.
    /// </summary>
    private StateMachine<TestMachineState, TestTrigger>.TriggerWithParameters<ScheduleExecutionResult> cancelTrigger;
    private ISchedule schedule;
    private Dictionary<TestType, ITest> testDictionnary;

    public TestScheduleRunner(
        IRepositoryFactory repositoryFactory,
        ISensorMonitor sensorMonitor,
        SettingsProvider settingsProvider,
        ModelFactory modelFactory,
        CollectorContext collectorContext,
        IBenchmarkUploadViewModel benchmarkUploadViewModel,
        IScheduleDtoMapper scheduleDtoMapper,
        ICommandLineOptions commandLineOptions,
        ExecutionLogger executionLogger,
        ITestRunner testRunner,
        IEnumerable<ITest> tests,
        Dispatcher dispatcher,
        IStateStore stateStore,
        ILocalizer localizer)
    {
        this.collectorContext = collectorContext;
        // Each readings refresh runs the checks that can end a benchmark period or cancel the run.
        this.collectorContext.ReadingsRefreshed += OnReadingsRefreshed;
        this.Schedule = modelFactory.CreateSchedule(LandaraScheduleType.Custom);
        this.periodTimer = new HighResolutionTimer();
        this.periodTimer.SetHighPriority(false);
        this.periodTimer.AddTickHandler(OnPeriodTimerTick);
        this.testResult = new CpuLandaraTestResult();
        List<ITest> allTests = tests.ToList();

        // ToDictionary throws if two injected tests share a TestType, so each test type must be
        // registered once.
        this.testDictionnary = allTests.ToDictionary(x => x.TestType, x => x);
        // Only benchmark tests are subscribed here, so BenchStarted and BenchStopped are set only
        // on benchmark periods.
        this.benchTests = allTests.Where(x => x is IBenchmarkTest2).Cast<IBenchmarkTest2>().ToList();
        this.benchTests.ForEach(
            bench =>
            {
                bench.OnBenchStarted += Bench_OnBenchStarted;
                bench.OnBenchStopped += Bench_OnBenchStopped; 
            });
        this.benchmarkUploadViewModel = benchmarkUploadViewModel;
        this.scheduleDtoMapper = scheduleDtoMapper;
        this.commandLineOptions = commandLineOptions;
        this.executionLogger = executionLogger;
        this.testRunner = testRunner;
        this.dispatcher = dispatcher;
        this.stateStore = stateStore;
        this.localizer = localizer;
        this.repositoryFactory = repositoryFactory;
        this.sensorMonitor = sensorMonitor;
        this.settingsProvider = settingsProvider;
        this.modelFactory = modelFactory;
        // Temperature alerts can cancel the run, and WHEA value changes add to the current
        // result's error count.
        this.sensorMonitor.AttachSensorObserver(this.OnTemperatureAlert);
        this.sensorMonitor.AttachValueObserver(this.OnWheaErrorChanged);
        this.executionStopwatch = new Stopwatch(); this.stopwatch = new Stopwatch();
        this.isCompleted = true;
        // The mutator routes every state change through StateChanged, which keeps Execution.State
        // and IsScheduleExecuting in step with the machine.
        machine = new StateMachine<TestMachineState, TestTrigger>(() => monitoringState, s => StateChanged(s));       
        cancelTrigger = machine.SetTriggerParameters<ScheduleExecutionResult>(TestTrigger.Stop);
        // Each state either permits or ignores every trigger, because Stateless throws when a
        // trigger has no configuration in the current state; from Idle only Start does anything.
        machine.Configure(TestMachineState.Idle)
            .Permit(TestTrigger.Start, TestMachineState.PrepareRun)
            .Ignore(TestTrigger.StartExecution)
            .Ignore(TestTrigger.NextPeriod)
            .Ignore(TestTrigger.UploadDone)
            .Ignore(TestTrigger.RetryUpload)
            .Ignore(TestTrigger.Stop);

        // OnPrepareRun fires StartExecution itself, so PrepareRun passes straight into the first
        // period; Stop here ends the run before any period starts.
        machine.Configure(TestMachineState.PrepareRun)
            .OnEntry(OnPrepareRun)
            .Ignore(TestTrigger.Start)
            .Permit(TestTrigger.StartExecution, TestMachineState.PeriodExecution)
            .Ignore(TestTrigger.NextPeriod)
            .Ignore(TestTrigger.UploadDone)
            .Ignore(TestTrigger.RetryUpload)
            .Permit(TestTrigger.Stop, TestMachineState.Done);

        // NextPeriod re-enters this state until the last period, and a re-entry runs OnPeriodEnded
        // and then OnPeriodExecution again. On the last period, the two guards below are mutually
        // exclusive: Custom schedules and runs with upload disabled go to Done, and any other type
        // with upload enabled goes to Upload.
        machine.Configure(TestMachineState.PeriodExecution)
            .OnEntry(OnPeriodExecution)
            .OnExitAsync(OnPeriodEnded)
            .Ignore(TestTrigger.Start)
            .Ignore(TestTrigger.StartExecution)
            .PermitReentryIf(TestTrigger.NextPeriod, () => this.CurrentSchedulePeriod() != this.Schedule.Periods.Last())
            .PermitIf(TestTrigger.NextPeriod,
                TestMachineState.Done,
                () => this.CurrentSchedulePeriod() == this.Schedule.Periods.Last()
                      && (this.Schedule.ScheduleType == LandaraScheduleType.Custom ||
                          !this.settingsProvider.GetSettings().AllowSolronorUpload))
            .PermitIf(TestTrigger.NextPeriod,
                TestMachineState.Upload,
                () => this.CurrentSchedulePeriod() == this.Schedule.Periods.Last()
                      && this.Schedule.ScheduleType != LandaraScheduleType.Custom
                      && this.settingsProvider.GetSettings().AllowSolronorUpload)
            .Ignore(TestTrigger.UploadDone)
            .Ignore(TestTrigger.RetryUpload)
            .Permit(TestTrigger.Stop, TestMachineState.Done);

        // OnUpload starts the upload in the background, and UploadDone fired at its end moves the
        // machine to Done; Stop leaves without waiting for it.
        machine.Configure(TestMachineState.Upload)
            .OnEntry(OnUpload)
            .Ignore(TestTrigger.Start)
            .Ignore(TestTrigger.StartExecution)
            .Ignore(TestTrigger.NextPeriod)
            .Permit(TestTrigger.UploadDone, TestMachineState.Done)
            .Ignore(TestTrigger.RetryUpload)
            .Permit(TestTrigger.Stop, TestMachineState.Done);

        // Done accepts Start for a new run. RetryUpload goes back to Upload only when an upload
        // result exists and is unsuccessful; if the guard fails, Fire throws, and NotifyCompleted
        // catches that.
        machine.Configure(TestMachineState.Done)
            .Permit(TestTrigger.Start, TestMachineState.PrepareRun)
            .Ignore(TestTrigger.StartExecution)
            .Ignore(TestTrigger.NextPeriod)
            .Ignore(TestTrigger.UploadDone)
            .PermitIf(TestTrigger.RetryUpload, TestMachineState.Upload,
                () => this.dispatcher.UploadResult != null
                      && !ScheduleUploadStatusExtensions.IsSuccessful(this.dispatcher.UploadResult.UploadStatus))
            .Ignore(TestTrigger.Stop);
        // Each monitoring tick refreshes sensors and resumes the test runner.
        this.collectorContext.MonitoringTick += OnMonitoringTick;
    }

    public ISchedule Schedule
    {
        get { return schedule; }
        private set { schedule = value; }
    }

    public TestResult CurrentTestResult
    {
        get { return testResult; }
        private set { this.SetReference(ref testResult, value, null, nameof(this.CurrentTestResult)); }
    }

    public ScheduleExecution Execution
    {
        get { return executionResult; }
        private set { this.SetReference(ref executionResult, value, null, nameof(this.Execution)); }
    }

    /// <summary>
    /// Returns the last period execution added, which is the running one; it returns null when the
    /// list is null or empty, and it needs Execution to be set.
    /// </summary>
    public PeriodExecution2 CurrentSchedulePeriodExecution
    {
        get
        {
            if (this.Execution.PeriodExecutions?.Count > 0)
            {
                return this.Execution.PeriodExecutions[this.Execution.PeriodExecutions.Count - 1];
            }
            return null;
        }
    }

    public bool IsScheduleExecuting
    {
        get { return isScheduleExecuting; }
        private set { this.SetStruct(ref isScheduleExecuting, value, null, nameof(this.IsScheduleExecuting)); }
    }

    private TestMachineState CurrentState()
    {
        return this.monitoringState;
    }

    /// <summary>
    /// Runs inside the machine's mutator after monitoringState holds the new state, so IsInState
    /// already reflects it. IsScheduleExecuting is true in PrepareRun, PeriodExecution and Upload,
    /// and false in Idle and Done.
    /// </summary>
    private void StateChanged(TestMachineState newState)
    {
        if (this.SetStruct(ref this.monitoringState, newState, null, StringResolver.ResolveString(-406588227)))
        {
            Execution.State = newState;
            IsScheduleExecuting = machine.IsInState(TestMachineState.PeriodExecution)
                || machine.IsInState(TestMachineState.PrepareRun)
                || machine.IsInState(TestMachineState.Upload);
        }
    }

    /// <summary>
    /// Returns null when there is no schedule or the index is past the last period.
    /// </summary>
    private ITestSchedulePeriod CurrentSchedulePeriod()
    {
        if (Schedule == null || periodIndex >= Schedule.Periods.Count)
        {
            return null;
        }
        return Schedule.Periods[periodIndex];
    }

    public bool IsCompleted
    {
        get { return isCompleted; }
        set { this.SetStruct(ref isCompleted, value, null, nameof(this.IsCompleted)); }
    }

    private void OnUpload()
    {
        // Task.Run lets the entry handler return at once; SaveExecution fires UploadDone after the
        // upload finishes.
        this.saveTask = Task.Run(this.SaveExecution);
    }

    private void OnPrepareRun()
    {
        this.Execution.Started = DateTime.Now;
        this.testRunner.SetCancelable(true);
        // Set to -1 so the increment on the first entry to PeriodExecution selects period 0.
        this.periodIndex = -1;
        this.executionStopwatch.Start();
        this.machine.Fire(TestTrigger.StartExecution);
    }

    private void OnPeriodExecution()
    {
        // The increment happens on entry, so during OnPeriodEnded the index still points to the
        // period that is ending.
        this.periodIndex++;
        PeriodExecution2 periodeExecution = this.modelFactory.CreatePeriodExecution();
        periodeExecution.Duration = this.CurrentSchedulePeriod().Duration;
        periodeExecution.TestType = this.CurrentSchedulePeriod().TestType;
        periodeExecution.IsInfinite = this.CurrentSchedulePeriod().IsInfinite;
        periodeExecution.Started = DateTime.Now;
        periodeExecution.StartX = this.executionStopwatch.Elapsed.TotalSeconds;
        // The collector is marked as running only during benchmark periods.
        this.collectorContext.SetIsRunning(TestTypeExtensions.IsBenchmark(this.CurrentSchedulePeriod().TestType));
        this.stopwatch.Start();
        // Only finite, non-benchmark periods are timed here; a 10-minute period gives an interval
        // of 600000 ms. Benchmark periods end when their status becomes BenchmarkDone, and
        // infinite ones end only through Stop.
        if (!this.CurrentSchedulePeriod().IsInfinite && !TestTypeExtensions.IsBenchmark(this.CurrentSchedulePeriod().TestType))
        {
            this.periodTimer.SetInterval((float)this.CurrentSchedulePeriod().Duration.TotalMilliseconds);
            this.periodTimer.Start();
        }
        // Run test
        ITest test = this.testDictionnary[this.CurrentSchedulePeriod().TestType];
        // Prepare returns the result object that the readings, crash, error and WHEA checks watch
        // for this period.
        this.CurrentTestResult = test.Prepare(this.CurrentSchedulePeriod().CreateTestConfig());
        test.TestLogLineGenerated += this.TestLogLineGenerated;
        // The flag passed to Start is true only for StabilityCertificate schedules.
        test.Start(this.Schedule.ScheduleType == LandaraScheduleType.StabilityCertificate);

        periodeExecution.Result = this.CurrentTestResult;
        // StartX is taken again after Prepare and Start, so it marks when the test actually began
        // rather than when the period record was created.
        periodeExecution.StartX = this.executionStopwatch.Elapsed.TotalSeconds;
        this.Execution.AddPeriodExecution(periodeExecution);

        this.WriteStart(periodeExecution);
    }

    /// <summary>
    /// Exit handler of PeriodExecution. It runs on every exit, re-entry included, and first closes
    /// the period record and stops its test.
    /// </summary>
    private async Task OnPeriodEnded(StateMachine<TestMachineState, TestTrigger>.Transition transition)
    {
        this.stopwatch.Stop();
        this.periodTimer.Stop(true);
        this.collectorContext.SetIsRunning(false);
        this.CurrentSchedulePeriodExecution.Ended = DateTime.Now;
        this.CurrentSchedulePeriodExecution.EndX = this.executionStopwatch.Elapsed.TotalSeconds;
        ITest test = testDictionnary[this.CurrentSchedulePeriod().TestType];
        await test.Stop();
        test.TestLogLineGenerated -= this.TestLogLineGenerated;
        this.CurrentSchedulePeriodExecution.IsCompleted = true;
        this.CurrentSchedulePeriodExecution.ExecutedDuration = this.stopwatch.Elapsed;
        this.stopwatch.Reset();
        // On a re-entry to the next period, the run-level closing below is skipped.
        if (transition.Destination == TestMachineState.PeriodExecution)
        {
            return;
        }
        this.periodTimer.Stop(true);
        this.testRunner.SetCancelable(false);
        this.Execution.Ended = DateTime.Now;
        this.Execution.Elapsed = this.executionStopwatch.Elapsed;
        this.Execution.ExecutedDuration = this.executionStopwatch.Elapsed;

        // The history length is in whole seconds; an executed time of 125.7 s loads 125.
        await this.repositoryFactory.GetHardwareRepository().LoadHistoryAsync((int)Execution.ExecutedDuration.TotalSeconds);
        this.executionStopwatch.Stop();

        // Only the Stop trigger carries a parameter. When the last NextPeriod moves to Done or
        // Upload, Execution.Result keeps the value it already had.
        if (transition.Parameters.Length > 0 && transition.Parameters[0] is ScheduleExecutionResult scheduleExecutionResult)
        {
            this.Execution.Result = scheduleExecutionResult;
        }

        if (this.Execution.Result == ScheduleExecutionResult.Finished)
        {
            this.LogLine(TestLogLineType.Info, "ExecutionFinishedSuccessfull", null, false);
        }

        if (this.Execution.Result == ScheduleExecutionResult.Cancelled)
        {
            this.LogLine(TestLogLineType.Info, "ExecutionCancelled", null, false);
        }
        this.testRunner.StopTest();
        this.IsCompleted = true;
        // When the AutoClose option is set, the main window is closed on the WPF dispatcher
        // thread.
        if (this.commandLineOptions.GetCommonArguments()?.AutoClose == true)
        {
            System.Windows.Application.Current?.Dispatcher.InvokeAsync(() => System.Windows.Application.Current.MainWindow?.Close());
        }
    }

    private async void OnPeriodTimerTick(object sender, MonitoringTickEventArgs e)
    {
        // The timer is stopped before firing so it cannot tick again while the transition runs.
        this.periodTimer.Stop(true);
        await this.machine.FireAsync(TestTrigger.NextPeriod);
    }

    private void TestLogLineGenerated(object sender, TestLogEventArgs e)
    {
        // Log lines from a test are added with tooltip set to true.
        this.LogLine(e.Type, e.GetMessage(), e.GetDetails(), e.GetArguments(), true);
    }

    private void Bench_OnBenchStarted(object sender, EventArgs e)
    {
        // Stored in seconds from the run start; for example, 12345 ms elapsed gives 12.345.
        this.CurrentSchedulePeriodExecution.BenchStarted = this.executionStopwatch.ElapsedMilliseconds / 1000d;
    }

    private void Bench_OnBenchStopped(object sender, EventArgs e)
    {
        this.CurrentSchedulePeriodExecution.BenchStopped = this.executionStopwatch.ElapsedMilliseconds / 1000d;
    }

    private void WriteStart(PeriodExecution2 runningTest)
    {
        // Benchmarks log an error-detection message, infinite periods log an open-ended message,
        // and finite periods log their formatted duration.
        if (TestTypeExtensions.IsBenchmark(runningTest.TestType))
        {
            this.LogLine(TestLogLineType.Info, TestTypeExtensions.ToDisplayName(runningTest.TestType), "DetectingErrors", null, false);
        }
        else if (runningTest.IsInfinite)
        {
            this.LogLine(TestLogLineType.Info,
                TestTypeExtensions.ToDisplayName(runningTest.TestType),
                "IsInfinite", null, false);
        }
        else
        {
            this.LogLine(TestLogLineType.Info, TestTypeExtensions.ToDisplayName(runningTest.TestType),
                "GoingToBeReplaced", new object[] { ValueFormatter.FormatDuration(runningTest.Duration) }, true);
        }
    }

    private void LogLine(TestLogLineType level, string text, object[] args, bool tooltip)
    {
        // Uses an empty test acronym for lines that belong to the runner rather than to a test.
        LogLine(level, string.Empty, text, args, tooltip);
    }

    private void LogLine(TestLogLineType level, string testAcronym, string text, object[] args, bool tooltip)
    {
        // The timestamp is taken from the run stopwatch when the line is created, but the line is
        // added to Execution on the UI thread.
        FormattedLogLine loglline = this.modelFactory.CreateFormattedLogLine(this.executionStopwatch.Elapsed, level, testAcronym, text, args);
        UiDispatcher.RunOnUiThread(() =>
        {
            this.Execution.AddLogLine(loglline, tooltip);
        });
    }

    private async void OnReadingsRefreshed(object sender, EmptyEventArgs e)
    {
        // Readings that arrive outside a run or before a period exists are ignored.
        if (!this.IsScheduleExecuting
            || this.machine == null
            || this.Execution == null
            || this.Execution.CurrentPeriodExecution == null)
        {
            return;
        }

        // A benchmark period ends here once its result reports BenchmarkDone.
        if (TestTypeExtensions.IsBenchmark(this.Execution.CurrentPeriodExecution.TestType) && this.IsBenchmarkSessionCompleted())
        {
            await this.machine.FireAsync(TestTrigger.NextPeriod);
        }

        if (this.IsTestCrashed())
        {
            await this.machine.FireAsync(this.cancelTrigger, ScheduleExecutionResult.Crashed);
        }

        // Both error checks also require the PeriodExecution state, so after an earlier trigger in
        // this call has moved the machine on, they do not fire Stop again.
        bool hasErrors = this.machine.State == TestMachineState.PeriodExecution && this.testResult.Errors > 0;
        // StabilityCertificate schedules always stop on errors; other types stop only when
        // StopOnError is set.
        if ((this.settingsProvider.GetSettings().StopOnError
             || this.Schedule.ScheduleType == LandaraScheduleType.StabilityCertificate) && hasErrors)
        {
            await this.machine.FireAsync(this.cancelTrigger, ScheduleExecutionResult.ErrorFound);
        }

        bool hasWheaErrors = this.machine.State == TestMachineState.PeriodExecution && this.testResult.WheaErrors > 0;
        // StabilityCertificate and Benchmark schedules always stop on WHEA errors; Custom
        // schedules stop only when StopOnWheaError is set.
        if ((this.settingsProvider.GetSettings().StopOnWheaError
             || this.Schedule.ScheduleType == LandaraScheduleType.StabilityCertificate
             || this.Schedule.ScheduleType == LandaraScheduleType.Benchmark) && hasWheaErrors)
        {
            await this.machine.FireAsync(this.cancelTrigger, ScheduleExecutionResult.WheaErrorFound);
        }

        // Each refresh pushes the current elapsed time and execution to the test runner before
        // raising a change notification.
        this.Execution.Elapsed = this.executionStopwatch.Elapsed;
        this.testRunner.SetExecution(this.Execution);
        this.RaisePropertyChanged2(StringResolver.ResolveString(-406588245));
    }

    private void OnMonitoringTick(object sender, EmptyEventArgs3 e)
    {
        // The sensor refresh receives the executing flag and the run time in milliseconds.
        this.sensorMonitor.RefreshSensors(this.IsScheduleExecuting, this.executionStopwatch.ElapsedMilliseconds);
        this.testRunner.ResumeTest();
    }

    public async Task StartScheduleAsync(ISchedule schedule, bool showStabilityCertificateTests)
    {
        // StabilityCertificate schedules do nothing unless the state store reports an enterprise
        // state.
        if (!this.stateStore.GetState().IsEnterprise && schedule.ScheduleType == LandaraScheduleType.StabilityCertificate)
        {
            return;
        }
        // Force the gui to be updated
        this.CurrentTestResult = new CpuLandaraTestResult();
        this.executionStopwatch.Reset();
        // The runner keeps the copy that the model factory builds from the schedule passed in, not
        // the argument itself.
        this.Schedule = this.modelFactory.CreateSchedule(schedule, showStabilityCertificateTests);
        // Clearing here lets OnPeriodEnded load a history that covers only this run.
        this.repositoryFactory.GetHardwareRepository().ClearHistory();
        ScheduleExecution execution = this.modelFactory.CreateTestRun();
        execution.Schedule = this.Schedule;
        this.Execution = execution;
        switch (this.Schedule.ScheduleType)
        {
            case LandaraScheduleType.Custom:
                LogLine(TestLogLineType.Info, "StartCustomSchedule", new object[] { DateTime.Now.ToString("G") }, false);
                break;
            case LandaraScheduleType.Benchmark:
                LogLine(TestLogLineType.Info, "StartBenchmark", new object[] { DateTime.Now.ToString("G") }, false);
                break;
            case LandaraScheduleType.StabilityCertificate:
                CertificateInfo config =
                    this.Schedule.StabilityCertificateConfigs.FirstOrDefault(x => x.GetCertificateType() == this.Schedule.StabilityCertificateType);
                // Without a config that matches the certificate type, the method returns before
                // Start; Execution has already been replaced, but the machine does not move.
                if (config == null)
                {
                    return;
                }
                LogLine(TestLogLineType.Info,
                    "StartStabilityCertificate",
                    new object[]
                    {
                        this.localizer[StabilityCertificateExtensions2.ToDisplayName(this.Schedule.StabilityCertificateType)],
                        this.localizer[StabilityCertificateExtensions.ToDisplayName(config.GetCertificateLevel())],
                        DateTime.Now.ToString("G")
                    },
                    false);
                break;
            default:
                // Any schedule type not handled above throws here.
                throw new ArgumentOutOfRangeException();
        }
        // Start is permitted only from Idle and Done; in any other state it is ignored.
        await this.machine.FireAsync(TestTrigger.Start);
        this.RaisePropertyChanged2(string.Empty);
    }

    public void ResetSchedule()
    {
        // Stops the run clock and the period timer, cancels an upload that is in progress, then
        // fires Stop with Cancelled; Idle and Done ignore Stop.
        this.executionStopwatch.Stop();
        this.periodTimer.Stop(true);
        if (this.dispatcher.IsUploading)
        {
            this.dispatcher.ResetUpload();
        }
        this.machine.FireAsync(this.cancelTrigger, ScheduleExecutionResult.Cancelled);
    }

    public void NotifyCompleted()
    {
        try
        {
            // Fire throws when the RetryUpload guard fails; the failure is logged and the
            // exception text is written to log.txt in the working directory.
            this.machine.Fire(TestTrigger.RetryUpload);
        }
        catch (Exception exception)
        {
            this.LogLine(TestLogLineType.Error, "UploadFailed", null, false);
            File.WriteAllText("log.txt", $"The issue {exception}");
        }
    }

    private bool IsTestCrashed()
    {
        if (!this.IsScheduleExecuting || this.CurrentSchedulePeriod() == null || this.CurrentTestResult == null)
        {
            return false;
        }
        // Reports a crash only while a run and a period are active.
        return this.CurrentTestResult.Status == TestStatus.Crashed;
    }

    private bool IsBenchmarkSessionCompleted()
    {
        if (!this.IsScheduleExecuting || this.CurrentSchedulePeriod() == null || this.CurrentTestResult == null)
        {
            return false;
        }
        // Reports a finished benchmark only while a run and a period are active.
        return this.CurrentTestResult.Status == TestStatus.BenchmarkDone;
    }

    private async void OnTemperatureAlert(object sender, SensorInfo e)
    {
        // Alerts are ignored outside a run and during MonitoringOnly periods.
        if (!this.IsScheduleExecuting
            || this.CurrentSchedulePeriod() == null
            || this.CurrentTestResult == null
            || (this.CurrentSchedulePeriodExecution != null
                && this.CurrentSchedulePeriodExecution.TestType == TestType.MonitoringOnly))
        {
            return;
        }
        this.LogLine(TestLogLineType.Warning, "MaximumTemperatureReached", new object[] { e.SensorName, e.GetIdentifier(), e.GetUnit() }, false);
        // The sensor name is recorded before Stop with Overheat is fired.
        this.Execution.OverheatSensorName = e.SensorName;
        await this.machine.FireAsync(this.cancelTrigger, ScheduleExecutionResult.Overheat);
    }

    private void OnWheaErrorChanged(object sender, ValueHolder e)
    {
        if (!this.IsScheduleExecuting || this.CurrentSchedulePeriod() == null || this.CurrentTestResult == null)
        {
            return;
        }

        this.LogLine(TestLogLineType.Warning, "WheaCrash", null, true);
        // Adds the reported value to the current result's WHEA count, which the next readings
        // refresh checks against the stop settings.
        this.CurrentTestResult.WheaErrors += e.GetValue();
    }

    private async Task SaveExecution()
    {
        await this.dispatcher.UploadScheduleResultAsync(this.Execution);
        // UploadDone is fired only after the upload call has returned.
        await this.machine.FireAsync(TestTrigger.UploadDone);
    }
}
