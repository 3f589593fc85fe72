/*
 * Drives the Windows Forms program's scheduler, CPU, Linpack and power-supply tests, monitoring
 * windows, settings, readings and translator through its own classes, with the worker programs
 * copied beside the test host. Most tests start a test on the shared TestScheduler singleton and
 * then poll it with RunUntil, which calls Update every 250 ms until a status predicate holds or a
 * deadline passes, logging each StatusChanged event into _changes. The constructor cancels and
 * clears that singleton before every test. Fault variables that the workers read are set inside
 * try and cleared in finally, so they do not reach later tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using LANDARA;
using LANDARA.CPUZ;
using LANDARA.DesignControls;
using LANDARA.Monito;
using LANDARA.Properties;
using LANDARA.Test;
using LANDARA.Translation;
using Xunit;

// The Windows Forms program's start rule and jobs, run through its own classes with the worker stand-ins
// (copied to bin/ beside the test host, where the program looks for them).
[Collection("Classic")]
public class ClassicProgramTests
{
    /// <summary>
    /// Status changes in the order they were raised; xUnit builds a new instance per test, so the
    /// list holds one test's events only.
    /// </summary>
    private readonly List<StatusChangedEventArgs> _changes = new List<StatusChangedEventArgs>();

    /// <summary>
    /// Runs before each test: sets the SDK object the program reads through Program.pSDK and
    /// empties the scheduler left by the previous test. Schedule settings such as IsInfinite are
    /// not reset here, so each test sets the ones it relies on.
    /// </summary>
    public ClassicProgramTests()
    {
        Program.pSDK = new CPUIDSDK();
        TestScheduler.Instance.Cancel();
        TestScheduler.Instance.Clear();
    }

    /// <summary>
    /// Returns the status at the end whether the predicate held or the time ran out, so callers
    /// assert on the returned value. With the default 60 s that is about 240 polls at most.
    /// </summary>
    private TestStatus RunUntil(Func<TestStatus, bool> done, int seconds = 60)
    {
        StatusChangedEventHandler record = (s, e) => _changes.Add(e);
        TestScheduler.Instance.StatusChanged += record;
        Stopwatch clock = Stopwatch.StartNew();
        try
        {
            // The predicate is checked before each Update, so a status that already holds returns
            // without polling.
            while (!done(TestScheduler.Instance.Status) && clock.Elapsed.TotalSeconds < seconds)
            {
                TestScheduler.Instance.Update();
                Thread.Sleep(250);
            }
        }
        finally
        {
            // Removed in finally so a later test's changes never land in this list.
            TestScheduler.Instance.StatusChanged -= record;
        }
        return TestScheduler.Instance.Status;
    }

    /// <summary>
    /// Shared by both power-supply tests: a 64-bit Linpack of memory 4 and a 320x240 GPU 3D run
    /// with ErrorCheck on, so the fault variable set decides which half fails.
    /// </summary>
    private static PowerSupply SmallPowerSupplyWithGpuErrorCheck()
    {
        return new PowerSupply(new PowerSupplyConfig
        {
            CPULinPackConfig = new CPULinPackConfig { use64Bits = true, Memory = 4 },
            GPU3DConfig = new GPU3DConfig { ResX = 320, ResY = 240, ErrorCheck = 1 }
        });
    }

    [Fact]
    public void Settings_ChangedValuesAreSavedAndReadBack()
    {
        Settings.Default.ActiveTabIndex = 2;
        Settings.Default.MonitoringLocation = (int)MonitoringFormLocation.Float;
        Settings.Default.Save();
        Settings.Default.ActiveTabIndex = 0;
        Settings.Default.Reload();

        Assert.Equal(2, Settings.Default.ActiveTabIndex);
        Assert.Equal((int)MonitoringFormLocation.Float, Settings.Default.MonitoringLocation);
        // GPU3DResX is never set in this test, so this checks that an untouched value reads back
        // as 1024.
        Assert.Equal(1024, Settings.Default.GPU3DResX);
    }

    [Fact]
    public void CpuTest_RunsItsWorkerThenIdlesAtTheEndFinishesAndStartsAgain()
    {
        // An 8 s test plus a 3 s second idle must pass through Running and SecondIdle and reach
        // Finished within RunUntil's default 60 s.
        TestScheduler.Instance.Schedule.TestTime = TimeSpan.FromSeconds(8);
        TestScheduler.Instance.Schedule.SecondIdlePeriod = TimeSpan.FromSeconds(3);
        CPUOCCT test = new CPUOCCT(new CPUOCCTConfig { TestMode = CPUOCCTTestMode.Small, NumTh = 2, Prio = 3 });

        TestScheduler.Instance.Start(test);
        TestStatus status = RunUntil(s => s == TestStatus.Finished || s == TestStatus.ErrorDetected);

        Assert.Equal(TestStatus.Finished, status);
        Assert.Contains(_changes, e => e.NewStatus == TestStatus.Running);
        Assert.Contains(_changes, e => e.NewStatus == TestStatus.SecondIdle);
        Assert.Equal(TestProcessStatus.Stopped, test.UpdateStatus());

        // A second CPUOCCT on the cleared scheduler shows a finished scheduler starts again; it is
        // stopped by hand because it is left running.
        TestScheduler.Instance.Clear();
        TestScheduler.Instance.Schedule.TestTime = TimeSpan.FromSeconds(8);
        CPUOCCT again = new CPUOCCT(new CPUOCCTConfig { TestMode = CPUOCCTTestMode.Small, NumTh = 2, Prio = 3 });
        TestScheduler.Instance.Start(again);

        Assert.Equal(TestStatus.Running, RunUntil(s => s == TestStatus.Running, 20));
        Assert.Equal(TestProcessStatus.Running, again.UpdateStatus());
        again.Stop();
    }

    [Fact]
    public void CpuTest_AThreadErrorReportedByTheWorkerStopsTheTest()
    {
        // Infinite so time cannot end the test; only the simulated error can move it out of
        // Running.
        TestScheduler.Instance.Schedule.IsInfinite = true;
        CPUOCCT test = new CPUOCCT(new CPUOCCTConfig { TestMode = CPUOCCTTestMode.Small, NumTh = 2, Prio = 3 });
        TestScheduler.Instance.Start(test);
        RunUntil(s => s == TestStatus.Running);

        // Setting ErrorSim in the memory shared with the worker must turn the status into
        // ErrorDetected within 20 s.
        test.ShMem.ErrorSim = 1;

        Assert.Equal(TestStatus.ErrorDetected, RunUntil(s => s != TestStatus.Running, 20));
        test.Stop();
    }

    [Fact]
    public void Linpack_AskedForMoreMemoryThanThereIsRetriesAt90PercentAndAChangedResidualEndsTheTestOnError()
    {
        // The Linpack worker reads this from its environment and perturbs its matrix from run 3
        // on, so two equal residuals are followed by a changed one.
        Environment.SetEnvironmentVariable("LINPACK_FAULT_AFTER", "3");
        try
        {
            double asked = SysInfoWrapper.Instance.TotalMemAvailable * 1.1;
            CPULinPackConfig config = new CPULinPackConfig { use64Bits = true, Memory = asked };
            TestScheduler.Instance.Schedule.IsInfinite = true;
            TestScheduler.Instance.Start(new CPULinPack(config));

            Assert.Equal(TestStatus.Running, RunUntil(s => s == TestStatus.Running, 20));
            Assert.InRange(config.Memory, 1, asked * 0.9);
            Assert.Equal(TestStatus.ErrorDetected, RunUntil(s => s != TestStatus.Running, 20));
        }
        finally
        {
            Environment.SetEnvironmentVariable("LINPACK_FAULT_AFTER", null);
        }
    }

    [Fact]
    public void Linpack_AskedForMoreMemoryThanAnyRetryFitsCannotStartForLackOfMemory()
    {
        // Four times the available memory; Start settles the outcome itself, so the status is
        // checked right after it with no polling.
        CPULinPack test = new CPULinPack(new CPULinPackConfig { use64Bits = true, Memory = SysInfoWrapper.Instance.TotalMemAvailable * 4 });
        TestScheduler.Instance.Schedule.IsInfinite = true;
        TestScheduler.Instance.Start(test);

        Assert.Equal(TestStatus.CouldNotStart, TestScheduler.Instance.Status);
        Assert.Equal(TestProcessStatus.NotEnoughMemory, test.Status);
        test.Stop();
    }

    [Fact]
    public void CpuTest_CancelledWhileStartingStopsItsWorker()
    {
        TestScheduler.Instance.Schedule.IsInfinite = true;
        CPUOCCT test = new CPUOCCT(new CPUOCCTConfig { TestMode = CPUOCCTTestMode.Small, NumTh = 1, Prio = 3 });
        TestScheduler.Instance.Start(test);
        // The status is still Starting right after Start, so the Cancel below lands during startup
        // and must still stop the worker.
        Assert.Equal(TestStatus.Starting, TestScheduler.Instance.Status);

        TestScheduler.Instance.Cancel();

        Assert.Equal(TestProcessStatus.Stopped, test.UpdateStatus());
    }

    [Fact]
    public void PowerSupply_RunsGpu3dAndLinpackTogetherAndALinpackErrorEndsBoth()
    {
        // Only the Linpack half fails; the status leaving Running must be ErrorDetected within 30
        // s.
        Environment.SetEnvironmentVariable("LINPACK_FAULT_AFTER", "3");
        try
        {
            TestScheduler.Instance.Schedule.IsInfinite = true;
            PowerSupply test = SmallPowerSupplyWithGpuErrorCheck();
            TestScheduler.Instance.Start(test);

            Assert.Equal(TestStatus.Running, RunUntil(s => s == TestStatus.Running, 20));
            Assert.Equal(TestStatus.ErrorDetected, RunUntil(s => s != TestStatus.Running, 30));
            test.Stop();
        }
        finally
        {
            Environment.SetEnvironmentVariable("LINPACK_FAULT_AFTER", null);
        }
    }

    [Fact]
    public void TestGraph_AMemoryReadingIsPlottedUnderItsOwnAxisTitle()
    {
        TestScheduler.Instance.Schedule.IsInfinite = false;
        TestScheduler.Instance.Schedule.FirstIdlePeriod = TimeSpan.FromMinutes(1);
        TestScheduler.Instance.Start(new CPUOCCT(new CPUOCCTConfig { TestMode = CPUOCCTTestMode.Small, NumTh = 1, Prio = 3 }));
        Sensor memory = new SysInfoSensor(2, "Memory Available", SensorType.MemUsed, () => 0);
        // One hand-added reading of 2048 at 1 s gives outputGraph a point; only the Y axis title,
        // sensor name plus "(MB)", is checked.
        memory.Readings.Chronos.Add(TimeSpan.FromSeconds(1));
        memory.Readings.Values.Add(2048);
        LANDARA.Graph.LANDARABigGraph graph = new LANDARA.Graph.LANDARABigGraph { SensorToPlot = memory };

        graph.outputGraph();

        Assert.Equal("Memory Available (MB)", graph.GraphPane.YAxis.Title.Text);
    }

    [Fact]
    public void PowerSupply_GpuErrorsAreCountedWhileBothKeepRunning()
    {
        // The GPU worker reads this variable, so from its third check on it reports errors while
        // Linpack stays healthy.
        Environment.SetEnvironmentVariable("OCCTGPU_FAULT_AFTER", "3");
        try
        {
            TestScheduler.Instance.Schedule.IsInfinite = true;
            PowerSupply test = SmallPowerSupplyWithGpuErrorCheck();
            TestScheduler.Instance.Start(test);

            Assert.Equal(TestStatus.Running, RunUntil(s => s == TestStatus.Running, 20));
            // Waiting stops when the status leaves Running or the process reports a non-blocking
            // error; getting Running back proves the latter ended the wait.
            Assert.Equal(TestStatus.Running, RunUntil(s => s != TestStatus.Running || test.Status == TestProcessStatus.NonBlockingErrorDetected, 20));
            Assert.Equal(TestProcessStatus.NonBlockingErrorDetected, test.Status);
            // At least one GPU error was counted while the scheduler kept running.
            Assert.InRange(TestScheduler.Instance.GetValue(TestValueType.ErrorCount), 1, double.MaxValue);
            test.Stop();
        }
        finally
        {
            Environment.SetEnvironmentVariable("OCCTGPU_FAULT_AFTER", null);
        }
    }

    [Fact]
    public void SensorAlert_AValueOverTheMaximumStopsARunningTest()
    {
        TestScheduler.Instance.Schedule.IsInfinite = true;
        CPUOCCT test = new CPUOCCT(new CPUOCCTConfig { TestMode = CPUOCCTTestMode.Small, NumTh = 1, Prio = 3 });
        TestScheduler.Instance.Start(test);
        RunUntil(s => s == TestStatus.Running);
        // The getter yields 90, above the watched maximum of 85, so Refresh below trips the alert.
        Sensor sensor = new SysInfoSensor(0, "CPU Temp", SensorType.Temp, () => 90) { WatchMaxAlertValue = true, MaxAlertValue = 85 };
        // Subscribed only now, so the last recorded change is the one raised by the alert; this
        // handler is not removed.
        TestScheduler.Instance.StatusChanged += (s, e) => _changes.Add(e);

        sensor.Refresh();

        Assert.Equal(TestStatus.SensorOverMaxValue, TestScheduler.Instance.Status);
        // The alert change carries the value that crossed the limit.
        Assert.Equal(90, _changes[_changes.Count - 1].OverMaxAlertValueInfo.ValueReached);
        Assert.Equal(TestProcessStatus.Stopped, test.UpdateStatus());
    }

    [Fact]
    public void MonitoringWindow_ShowsTheViewOfItsStyleAndTheChromeOfItsPlace()
    {
        using (MonitoringForm form = new MonitoringForm())
        {
            form.Show();
            Control graph = form.Controls.OfType<LANDARA.Graph.LANDARARealTimeGraph>().Single();
            Control table = form.Controls.OfType<MonitoringListView>().Single();
            Control both = form.Controls.OfType<MonitoringListGraphView>().Single();

            form.Style = MonitoringFormDisplayStyle.Table;
            // Order is graph, table, both: each style leaves exactly one of the three views
            // visible.
            Assert.Equal(new[] { false, true, false }, new[] { graph.Visible, table.Visible, both.Visible });
            form.Style = MonitoringFormDisplayStyle.Both;
            Assert.Equal(new[] { false, false, true }, new[] { graph.Visible, table.Visible, both.Visible });
            form.Style = MonitoringFormDisplayStyle.Graph;
            Assert.Equal(new[] { true, false, false }, new[] { graph.Visible, table.Visible, both.Visible });

            // Docked at the right the window leaves the taskbar; floating it returns there.
            form.MonitoringLocation = MonitoringFormLocation.Right;
            Assert.False(form.ShowInTaskbar);
            form.MonitoringLocation = MonitoringFormLocation.Float;
            Assert.True(form.ShowInTaskbar);
        }
    }

    [Fact]
    public void SensorEditList_EditingAndClosingUnchangedKeepsTheSensorsSettings()
    {
        Sensor sensor = new Sensor(0, "CPU Temp", "Core", SensorType.Temp) { WatchMaxAlertValue = true, MaxAlertValue = 85 };
        MonitoringEditListView list = new MonitoringEditListView { SensorDataSource = new SensorList { sensor } };
        using (Form options = new Form())
        {
            options.Controls.Add(list);

            // Opening and closing the editor with no change must leave the name, the watch flag
            // and the limit as they were.
            list.BeginEdit();
            list.EndEdit();
        }

        Assert.Equal("Core", sensor.CustomName);
        Assert.True(sensor.WatchMaxAlertValue);
        Assert.Equal(85, sensor.MaxAlertValue);
    }

    [Fact]
    public void SensorReadings_ANewCapacityKeepsTheGraphedReadingsInOrder()
    {
        LANDARA.Monito.SensorReadings readings = new LANDARA.Monito.SensorReadings();
        // Readings 1 to 70 in order.
        for (int i = 1; i <= 70; i++)
            readings.Add(i);

        // Shrinking to 60 keeps the latest 60, values 11 to 70, oldest first.
        readings.SetGraphValueListCapacity(60);

        Assert.Equal(Enumerable.Range(11, 60).Select(i => (double)i),
            Enumerable.Range(0, readings.GraphValueList.Count).Select(i => readings.GraphValueList[i].Y));
    }

    [Fact]
    public void Translator_LoadsALocaleFileAndKeepsKeysItLacks()
    {
        Translator.Instance.LoadLanguage("Français");
        try
        {
            Assert.Equal("Arrêté", Translator.Instance._("Stopped"));
            Assert.Equal("no such key", Translator.Instance._("no such key"));
        }
        finally
        {
            Translator.Instance.LoadLanguage("English");
        }
        Assert.Equal("Stopped", Translator.Instance._("Stopped"));
    }
}
