using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using GarteVio.Data.Settings;
using SelneVel;
using SimpleInjector;

internal static class Program {
    private static SplashScreen splashScreen;

    /// <summary>
    /// The mutex is owned by the constructor's thread, and its name is local to the session, so
    /// only one instance runs per user session.
    /// </summary>
    private static Mutex instanceMutex = new(true, "Local\\OShutDk");

    private static Container container;

    private static ConsoleCtrlHandler ctrlHandler;

    private static Scope scope;

    private static bool IsAlreadyRunning() {
        try {
            // An abandoned mutex means a previous instance ended without releasing it. A new mutex
            // is then created and tried again.
            return !instanceMutex.WaitOne(TimeSpan.Zero, true);
        } catch (AbandonedMutexException) {
            instanceMutex = new Mutex(true, "Local\\OShutDk");

            return !instanceMutex.WaitOne(TimeSpan.Zero, true);
        }
    }

    private static void RunApplication() {
        try {
            scope = new Scope(container);
            App.Ui.App2 b1 = new ();
            b1.AttachSettings(scope.GetInstance<SettingsProvider>());
            b1.InitializeComponent();

            App.Ui.MainWindow wad = scope.GetInstance<App.Ui.MainWindow>();

            // The splash screen starts fading out before Run, which blocks until the main window
            // closes.
            splashScreen.Close(TimeSpan.FromSeconds(1));
            b1.Run(wad);

            Shutdown();
        } catch (Exception exception) {
            CrashLogger.LogException(exception);

            try {
                Shutdown();
            } catch { }

            // After a crash, the process exits with -1 even if Shutdown also failed.
            Environment.Exit(-1);
        }
    }

    private static void Shutdown() {
        if (container == null) return;

        var schedApp = container.GetInstance<IScheduleExecutor>();

        // Ensures that the schedule is not in execution (asynchrone function)
        if (schedApp.IsScheduleExecuting) schedApp.ResetSchedule();

        // Waits at most 50 × 100 ms, which is 5 seconds, for the reset schedule to complete, then
        // continues regardless.
        for (int i = 0; !schedApp.IsCompleted && i < 50; i++) {
            Thread.Sleep(100);
        }

        var collectorContext = container.GetInstance<CollectorContext>();
        var sensorSource = container.GetInstance<ISensorSource>();
        sensorSource.Stop();
        collectorContext.ResetRun();

        // Saves everything before closing
        var apps = container.GetInstance<SettingsProvider>();
        var schedsFac = container.GetInstance<IScheduleDtoMapper>();
        // This uses the scope, which is created in RunApplication. If shutdown happens before
        // that, the scope is null here.
        var schedVm = scope.GetInstance<IScheduleViewModel>();
        apps.GetSettings().CustomSchedule = schedsFac.GetLandaraSchedule(schedVm.Schedule);
        apps.Save();

        sensorSource.Stop();
        sensorSource.Reset();
    }

    private static void InitializeInfo() {
        AppInfo.GetSigningTime();
        BuildDateProvider.GetBuildDate();
        new LicenseChecker();
    }

    private static void FocusRunningInstance() {
        // Gets the window handle of the already running instance
        var nint = FindWindow(null, "OShutDk");

        if (nint == IntPtr.Zero) return;

        // Sets the window on the front
        SetForegroundWindow(nint);

        // Checks if the the window is minimised
        if (IsIconic(nint)) OpenIcon(nint);
    }

    private static List<Task> InstallPrerequisites() {
        // Checks if a license exists
        var licenseChecker = new LicenseChecker();

        var resultCollection = new List<Task> {
            GarteVio.Models.Tests.Landara.CpuLandara.CopyAndInstallPrerequisites(),
            GarteVio.Models.Tests.Linpack.CpuLinpack.CopyAndInstallPrerequisites(),
            GarteVio.Models.Tests.Gpu3d.Gpu3d.CopyAndInstallPrerequisites(),
        };

        // Gpu unreal is not a free feature
        if (licenseChecker.GetState().ira)
            resultCollection.Add(GarteVio.Models.Tests.GpuUnreal.GpuUnreal.CopyAndInstallPrerequisites());

        // Memory and Vram are added after the licensed step, but all the tasks are awaited
        // together.
        resultCollection.Add(GarteVio.Models.Tests.Memory.Memory.CopyAndInstallPrerequisites());
        resultCollection.Add(GarteVio.Models.Tests.Vram.Vram.CopyAndInstallPrerequisites());
        resultCollection.Add(GarteVio.Models.Benchmark.Cpu.CpuBenchmark.CopyAndInstallPrerequisites());
        resultCollection.Add(GarteVio.Models.Benchmark.Memory.MemoryBenchmark.CopyAndInstallPrerequisites());

        return resultCollection;
    }

    [DllImport("Kernel32")]
    private static extern bool SetConsoleCtrlHandler(ConsoleCtrlHandler handler, bool add);

    [DllImport("user32", CharSet = CharSet.Unicode)]
    private static extern nint FindWindow(string? lpClassName, string lpWindowName);

    [DllImport("user32")]
    private static extern nint SetForegroundWindow(nint hWnd);

    [DllImport("user32")]
    private static extern bool IsIconic(nint hWnd);

    [DllImport("user32")]
    private static extern bool OpenIcon(nint hWnd);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

    [STAThread]
    private static void Main(string[] args) {
        // The priority is raised before anything else, so the test workers inherit the higher
        // priority class.
        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.AboveNormal;

        CryptoHelper.EncryptAndWrap(StringResolver.ResolveString(-406649624));

        // If already running, focus this instance and exit
        if (IsAlreadyRunning()) {
            FocusRunningInstance();
            return;
        }

        // This initialises the whole Settings
        var settingsStore = new JsonSettingsStore(null);

        splashScreen = new SplashScreen(settingsStore.GetSettings().Skin == SkinEnum.Garlelix ? StringResolver.ResolveString(-406649837) : "Pictures/HoGarage.png");
        splashScreen.Show(false);

        List<Task> resultCollection = InstallPrerequisites();

        container = DiContainerBuilder.CreateContainer();

        // This only stores the delegate in a static field. Keeping it there stops the garbage
        // collector from collecting it while it is registered.
        ctrlHandler += OnConsoleCtrl;

        InitializeInfo();

        // Keep the computer always on
        SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED | EXECUTION_STATE.ES_SYSTEM_REQUIRED);

        // The prerequisite installs run while the container is built, and must all finish before
        // the UI starts.
        Task.WaitAll(resultCollection.ToArray());

        RunApplication();
    }

    private static bool OnConsoleCtrl(CtrlType objectType) {
        Shutdown();

        Environment.Exit(-1);

        return true;
    }

    private enum CtrlType {
        CTRL_C_EVENT = 0,

        CTRL_BREAK_EVENT = 1,

        CTRL_CLOSE_EVENT = 2,

        CTRL_LOGOFF_EVENT = 5,

        CTRL_SHUTDOWN_EVENT = 6,
    }

    private delegate bool ConsoleCtrlHandler(CtrlType objectType);
}
