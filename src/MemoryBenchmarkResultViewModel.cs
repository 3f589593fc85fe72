/*
 * Shows a memory benchmark result as an icon-and-text item whose text is read lazily from the
 * result, and refreshes every binding and item whenever the result or the localizer changes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Ui;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.MemoryBench;

/// <summary>
/// Result card of a memory benchmark run: the benchmark type that ran.
/// </summary>
public sealed class MemoryBenchmarkResultViewModel : NotifyPropertyChangedBase, IMemoryBenchmarkViewModel, IPropertyCollection
{
    private readonly ILocalizer Localizer;

    private MemoryBenchmarkTestResult MemoryTest;

    public MemoryBenchmarkResultViewModel(ILocalizer localizationProvider)
    {
        Localizer = localizationProvider;
        // An empty property name tells WPF bindings that all properties changed.
        Localizer.PropertyChanged += (x, y) => RaisePropertyChanged2(string.Empty);
        Properties = new ObservableCollection<IDisplayItem>();
    }

    public ObservableCollection<IDisplayItem> Properties { get; }

    public void SetResult(MemoryBenchmarkTestResult result)
    {
        MemoryTest = result;
        MemoryTest.PropertyChanged += OnMemoryPropertyChanged;
        // Each call appends one more item; the lambdas read MemoryTest when evaluated, so Refresh
        // shows its current benchmark type.
        Properties.Add(new IconValueViewModel(() => PackIconKind.Memory, () => MemoryTest.MemoryBenchmarkType.GetDisplayName()));
    }

    private void OnMemoryPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);

        foreach (var i in Properties) i.Refresh();
    }
}
