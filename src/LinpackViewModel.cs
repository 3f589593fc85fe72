/*
 * Shows a Linpack result as three icon and value display items for version, thread count and
 * memory, and keeps them current. SetResult stores the result, subscribes to its change events and
 * adds the items, whose text comes from delegates over the formatted properties. A change to the
 * result or to the localizer raises an all-properties notification and refreshes every item.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Ui;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.Linpack;
using GarteVio.Interfaces.Models.Tests.CpuLinpack;

public sealed class LinpackViewModel : NotifyPropertyChangedBase, ILinpackViewModel, IPropertyCollection, INotifyPropertyChanged
{
    private readonly IRepositoryFactory _repositoryFactory;
    private readonly ILocalizer _localizer;
    private CpuLinpackTestResult _cpuLinpackTestResult;
    private readonly ObservableCollection<IDisplayItem> _properties;

    public LinpackViewModel(IRepositoryFactory repositoryFactory, ILocalizer localizer)
    {
        _repositoryFactory = repositoryFactory;
        _localizer = localizer;
        // A localizer change raises an all-properties notification and refreshes each item, so the
        // localized thread label is read again.
        _localizer.PropertyChanged += (_, _) =>
        {
            RaisePropertyChanged2(string.Empty);
            foreach (var property in Properties)
            {
                property.Refresh();
            }
        };
        _properties = new ObservableCollection<IDisplayItem>();
    }

    public ObservableCollection<IDisplayItem> Properties => _properties;

    /// <summary>
    /// For example, 8 threads gives "8 (" followed by the localized Threads text and ")"; the value
    /// is empty before a result is set.
    /// </summary>
    public string ThreadCount => _cpuLinpackTestResult != null ? $"{_cpuLinpackTestResult.ThreadCount} ({_localizer[ToolResource.Threads]})" : string.Empty;

    public string Memory => _cpuLinpackTestResult != null ? ValueFormatter.FormatNanoseconds(_cpuLinpackTestResult.MemoryUsed) : "0 GB";

    /// <summary>
    /// Versions outside the listed values show as "Amd64", while "v.2019" is shown when there is no
    /// result yet.
    /// </summary>
    public string Version => _cpuLinpackTestResult != null ? _cpuLinpackTestResult.Version switch
    {
        CpuLinpackVersion.AMD64 => "Amd64",
        CpuLinpackVersion.v2012 => "v.2012",
        CpuLinpackVersion.v2019 => "v.2019",
        CpuLinpackVersion.v2021 => "v.2021",
        _ => "Amd64"
    } : "v.2019";

    /// <summary>
    /// Each call adds three more items and one more subscription on the given result, and a null
    /// input throws when the event is subscribed.
    /// </summary>
    public void SetResult(CpuLinpackTestResult input)
    {
        _cpuLinpackTestResult = input;
        input.PropertyChanged += OnPropertyResultChanged;
        Properties.Add(new IconValueViewModel(() => PackIconKind.FlagVariantOutline, GetVersionText));
        Properties.Add(new IconValueViewModel(() => PackIconKind.AccountHardHat, GetThreadsText));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Memory, GetMemoryText));
    }

    private void OnPropertyResultChanged(object sender, PropertyChangedEventArgs e)
    {
        // Any change to the result, whatever the property, raises the notification for all
        // properties.
        RaisePropertyChanged2(string.Empty);

        // The display items read their text through the getter delegates, so they are refreshed
        // again to pick up the new values.
        foreach (var property in Properties)
        {
            property.Refresh();
        }
    }

    private string GetVersionText()
    {
        return Version;
    }

    private string GetThreadsText()
    {
        return ThreadCount;
    }

    private string GetMemoryText()
    {
        return Memory;
    }
}
