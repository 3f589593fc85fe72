/*
 * Presents a VRAM test result as text and as two icon rows, memory and cycle. The text is built on
 * demand from the current VramTestResult. A change in that result, in localization or in one
 * schedule-executor property triggers a full refresh through an empty property name. The icon rows
 * re-read their text through delegates that lead back to Memory and Cycle.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.Vram;
using SelneVel.Views;

public sealed class VramTestViewModel : ViewModelBase, IVramResultHandler, ITestResultViewModel, INotifyPropertyChanged
{
    private VramTestResult vramTestResult;
    private readonly IScheduleExecutor scheduleExecutor;
    private readonly ILocalizationService localizationService;
    private readonly ObservableCollection<IPackIconViewModel> properties;

    public VramTestViewModel(IScheduleExecutor scheduleExecutor, ILocalizationService localizationService)
    {
        this.scheduleExecutor = scheduleExecutor;
        this.localizationService = localizationService;
        this.scheduleExecutor.PropertyChanged += OnScheduleExecutorPropertyChanged;
        this.localizationService.PropertyChanged += OnLocalizationPropertyChanged;
        properties = new ObservableCollection<IPackIconViewModel>();
    }

    public ObservableCollection<IPackIconViewModel> Properties => properties;

    public string Memory
    {
        get
        {
            // A zero Memory value shows as empty, just like a missing result.
            if (vramTestResult != null && vramTestResult.Memory != 0)
                return ValueFormatter.FormatValueWithShare(vramTestResult.Memory);
            return string.Empty;
        }
    }

    public string Cycle
    {
        get
        {
            // The localized label is followed by the cycle value, appended through string
            // concatenation.
            if (vramTestResult != null)
                return localizationService[ResourceStrings.GetString(1375875051)] + vramTestResult.Cycle;
            return string.Empty;
        }
    }

    /// <summary>
    /// The result must not be null, because its PropertyChanged is subscribed at once. Each call
    /// adds two more rows to Properties.
    /// </summary>
    public void SetVramTestResult(VramTestResult testResult)
    {
        vramTestResult = testResult;
        vramTestResult.PropertyChanged += (sender, e) =>
        {
            OnPropertyChanged(string.Empty);
            foreach (var property in Properties)
                property.Refresh();
        };

        // Delegates instead of fixed strings let Refresh pick up new values without rebuilding the
        // rows.
        Properties.Add((IPackIconViewModel)new PackIconValueViewModel(() => PackIconKind.Memory, new System.Func<string>(GetMemoryText)));
        Properties.Add((IPackIconViewModel)new PackIconValueViewModel(() => PackIconKind.Refresh, new System.Func<string>(GetCycleText)));
    }

    private void OnScheduleExecutorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only one named executor property triggers a refresh; other executor changes are ignored.
        if (e.PropertyName == ResourceStrings.GetString(1375875854))
            OnPropertyChanged(string.Empty);
    }

    private void OnLocalizationPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(string.Empty);
        foreach (var property in Properties)
            property.Refresh();
    }

    private string GetMemoryText() => Memory;
    private string GetCycleText() => Cycle;
}
