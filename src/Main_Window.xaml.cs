using MaterialDesignThemes.Wpf;
using GarteVio.Data.Benchmark;
using GarteVio.Data.Benchmark.Upload;
using SimpleInjector;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Runs one dialog-backed operation at a time. Each public task method opens a container scope,
/// resolves a launcher, passes it any input, and awaits it through RunGuardedAsync. The scope is
/// disposed only after that await, so scoped services stay alive for the whole run.
/// </summary>
public sealed class DialogCoordinator : IDialogHostController
{
    private readonly Container _container;
    /// <summary>
    /// An initial and maximum count of 1 lets only one caller hold this at a time, so a running
    /// operation blocks every other guarded operation until the finally block releases it.
    /// </summary>
    private readonly SemaphoreSlim _gate = new SemaphoreSlim(1, 1);
    private DialogHost _dialog;
    /// <summary>
    /// Only IsDialogOpen and SetDialogOpen read or write this flag. RunGuardedAsync does not check
    /// it and waits on the host's IsOpen instead.
    /// </summary>
    private bool _progressDialogRunning;

    public DialogCoordinator(Container container)
    {
        _container = container;
    }

    public DialogHost GetDialogHost()
    {
        return _dialog;
    }

    public void SetDialogHost(DialogHost dialogHost)
    {
        _dialog = dialogHost;
    }

    public bool IsDialogOpen()
    {
        return _progressDialogRunning;
    }

    public void SetDialogOpen(bool progressDialogRunning)
    {
        _progressDialogRunning = progressDialogRunning;
    }

    /// <summary>
    /// Allows one operation at a time. It polls the semaphore every 300 ms instead of blocking, so the
    /// calling thread stays free to process UI work while it waits.
    /// </summary>
    private async Task RunGuardedAsync(IDialogLauncher operation)
    {
        // Wait(0) returns at once and is true only when the slot was free, so this loop never
        // blocks a thread.
        while (!_gate.Wait(0))
        {
            await Task.Delay(300);
        }

        // The semaphore is taken first and then the wait for any open dialog begins. If no host has
        // been set, the operation runs at once.
        if (GetDialogHost() != null)
        {
            // Polls every 300 ms until the dialog closes. The gate stays held the whole time, so
            // queued callers keep waiting behind this one.
            while (GetDialogHost().IsOpen)
            {
                await Task.Delay(300);
            }    
        }
        

        // Release sits in finally so an operation that throws still frees the gate. Without it,
        // every later call would spin in the Wait(0) loop forever.
        try
        {
            await operation.RunAsync();
        }
        finally
        {
            _gate.Release();
        }
    }

    public void ResetDialog()
    {
        // With a null target, WPF routes the command from the element that has keyboard focus, so
        // focus decides which host handles it.
        DialogHost.CloseDialogCommand.Execute(null, null);
    }

    public async Task StopAllTestsAsync()
    {
        using (var scope = new Scope(_container))
        {
            await RunGuardedAsync(scope.GetInstance<DialogLauncherBase>());
        }
    }

    public async Task ShowComponentAsync(HardwareComponent input)
    {
        using (var scope = new Scope(_container))
        {
            var messageHandler = scope.GetInstance<IMessageHandler>();
            // The input is set on the handler before the gate is taken, so it is already in place
            // when RunAsync runs, however long the wait.
            messageHandler.Handle(input);
            await RunGuardedAsync(messageHandler);
        }
    }

    public async Task RunTestStepAsync(CpuThreadSettings source)
    {
        using (var scope = new Scope(_container))
        {
            var handler = scope.GetInstance<IHandler>();
            handler.Handle(source);
            await RunGuardedAsync(handler);
        }
    }

    public async Task ClearResultsAsync()
    {
        using (var scope = new Scope(_container))
        {
            await RunGuardedAsync(scope.GetInstance<AsyncCommandBase2>());
        }
    }

    public async Task SelectGpusAsync(List<int> ids)
    {
        using (var scope = new Scope(_container))
        {
            var coreSelector = scope.GetInstance<ICoreSelector>();
            // Same order as above: the id list is applied to the selector first, then the selector
            // runs under the gate.
            coreSelector.ApplyCoreList(ids);
            await RunGuardedAsync(coreSelector);
        }
    }

    public async Task ApplyScheduleAsync(ExecutionDto request)
    {
        using (var scope = new Scope(_container))
        {
            var scheduleHandler = scope.GetInstance<IScheduleHandler>();
            scheduleHandler.Handle(request);
            await RunGuardedAsync(scheduleHandler);
        }
    }

    public async Task SaveSettingsAsync()
    {
        using (var scope = new Scope(_container))
        {
            await RunGuardedAsync(scope.GetInstance<ClearCacheOperation>());
        }
    }

    public async Task LoadSettingsAsync()
    {
        using (var scope = new Scope(_container))
        {
            await RunGuardedAsync(scope.GetInstance<LoadOperation>());
        }
    }

    public async Task StartAllTestsAsync()
    {
        using (var scope = new Scope(_container))
        {
            await RunGuardedAsync(scope.GetInstance<AsyncCommandBase>());
        }
    }
}

/// <summary>
/// Plain data for one bar in a graph. The tag is read and written through GetTag and SetTag rather
/// than through a property.
/// </summary>
public sealed class BarGraphEntry
{
    private string _title;
    private string _subTitle;
    private List<BarGraphItemToolTip> _toolTips;
    private int _value;
    private BarGraphItemType _type;
    private string _id;
    
    public BarGraphEntry()
    {
        // Starts with an empty list so callers can add tooltips at once. The setter can still
        // replace it with any list, including null.
        ToolTips = new List<BarGraphItemToolTip>();
    }

    public string Title
    {
        get { return _title; }
        set
        {
            _title = value;
        }
    }

    public string SubTitle
    {
        get { return _subTitle; }
        set 
        {
            _subTitle = value;
        }
    }

    public List<BarGraphItemToolTip> ToolTips
    {
        get { return _toolTips; }
        set
        {
            _toolTips = value;
        }
    }

    public int Value
    {
        get { return _value; }
        set
        {
            _value = value;
        }
    }

    public BarGraphItemType Type
    {
        get { return _type; }
        set
        {
            _type = value;
        }
    }

    public string GetTag()
    {
        return _id;
    }

    public void SetTag(string id)
    {
        _id = id;
    }
}

/// <summary>
/// Pairs a string value with a checksum string. Nothing here computes or checks the checksum.
/// </summary>
public sealed class ScheduleChecksumDto
{
    public string SolronorScheduleExecutionDto { get; set; }
    public string Checksum { get; set; }
}
