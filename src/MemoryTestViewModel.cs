using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Ui;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.Memory;
using GarteVio.Interfaces.Models.Tests.Memory;

/// <summary>
/// Represents a memory tester results summary box.
/// </summary>
public sealed class MemoryTestViewModel : NotifyPropertyChangedBase, ITestResultView, IPropertyCollection
{
    private MemoryTestResult result;
    private readonly IScheduleExecutor scheduleExecutor;
    private readonly ILocalizer resources;
    private readonly ObservableCollection<IDisplayItem> properties;

    /// <summary>
    /// Creates a new instance of the <see cref="MemoryTestViewModel"/> class.
    /// </summary>
    /// <param name="scheduleExecutor">The schedule executor.</param>
    /// <param name="resources">The resource strings for this view.</param>
    public MemoryTestViewModel(IScheduleExecutor scheduleExecutor, ILocalizer resources)
    {
        this.scheduleExecutor = scheduleExecutor;
        this.resources = resources;
        // Subscriptions are never removed, so the executor and localizer keep this view model
        // alive.
        this.scheduleExecutor.PropertyChanged += this.OnExecutorPropertyChanged;
        this.resources.PropertyChanged += this.OnResourcesPropertyChanged;
        this.properties = new ObservableCollection<IDisplayItem>();
    }

    /// <summary>
    /// The collection of memory test summary properties.
    /// </summary>
    public ObservableCollection<IDisplayItem> Properties => this.properties;

    /// <summary>
    /// The amount of memory being tested.
    /// </summary>
    public string Memory => this.result == null ? string.Empty : ValueFormatter.FormatNanoseconds(this.result.Memory);

    /// <summary>
    /// The thread count to the current test.
    /// </summary>
    public string ThreadCount => this.result == null ? string.Empty : this.result.ThreadCount + StringResolver.ResolveString(-406593299) + this.resources[StringResolver.ResolveString(-406634005)];

    /// <summary>
    /// The current cycle elapsed.
    /// </summary>
    public string Cycle => this.result == null ? string.Empty : this.resources[StringResolver.ResolveString(-406634188)] + (this.result.Cycle + 1);

    /// <summary>
    /// The current instruction set.
    /// </summary>
    public string InstructionSet => this.GetInstructionSetLabel(this.result?.InstructionSet ?? MemoryInstructionSet.Sse);

    /// <summary>
    /// Sets the memory test to display in this view.
    /// </summary>
    /// <param name="testResult">The memory test result with the data to display in this view.</param>
    public void SetResult(MemoryTestResult testResult)
    {
        // Each call replaces the earlier subscription and rows with new ones. A
        // null result throws here.
        if (this.result != null)
        {
            this.result.PropertyChanged -= this.OnResultPropertyChanged;
        }

        this.result = testResult;
        this.result.PropertyChanged += this.OnResultPropertyChanged;
        this.Properties.Clear();
        this.Properties.Add(new IconValueViewModel(() => PackIconKind.Refresh, this.GetCycle));
        this.Properties.Add(new IconValueViewModel(() => PackIconKind.AccountHardHat, this.GetThreadCount));
        this.Properties.Add(new IconValueViewModel(() => PackIconKind.Memory, this.GetMemory));
        this.Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, this.GetInstructionSet));
    }

    private string GetInstructionSetLabel(MemoryInstructionSet instructionSet)
    {
        return instructionSet == MemoryInstructionSet.Avx2 ? this.resources[StringResolver.ResolveString(-406627308)] : this.resources[StringResolver.ResolveString(-406627278)];
    }

    private void OnResultPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name tells bindings that every property changed. Each row is then
        // refreshed so it reads its value again.
        this.RaisePropertyChanged2(string.Empty);
        foreach (var property in this.Properties)
        {
            property.Refresh();
        }
    }

    private void OnExecutorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only one executor property triggers a refresh; all other changes are ignored.
        if (e.PropertyName == StringResolver.ResolveString(-406627245))
        {
            this.RaisePropertyChanged2(string.Empty);
        }
    }

    private void OnResourcesPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        this.RaisePropertyChanged2(string.Empty);
        foreach (var property in this.Properties)
        {
            property.Refresh();
        }
    }

    private string GetCycle() => this.Cycle;

    private string GetThreadCount() => this.ThreadCount;

    private string GetMemory() => this.Memory;

    private string GetInstructionSet() => this.InstructionSet;
}
