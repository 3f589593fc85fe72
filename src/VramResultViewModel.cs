/*
 * Shows a VRAM test result as two icon rows, memory and cycle, held in an observable collection.
 * Update attaches a result and adds the rows. The rows and the Memory and Cycle strings read that
 * result on each access, so change events from the result or the localizer only need to raise
 * notifications and refresh each row.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using App.Ui;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.Vram;

public sealed class VramResultViewModel : NotifyPropertyChangedBase, IVramTest, IPropertyCollection
{
    private VramTestResult _currentTestResult;
    private readonly IScheduleExecutor _executor;
    private readonly ILocalizer _localizer;
    private readonly ObservableCollection<IDisplayItem> _properties;

    public VramResultViewModel(IScheduleExecutor executor, ILocalizer localizer)
    {
        _executor = executor;
        _localizer = localizer;
        _executor.PropertyChanged += OnExecutorChange;
        _localizer.PropertyChanged += (s, e) =>
        {
            RaisePropertyChanged2(string.Empty);
            foreach (IDisplayItem property in Properties)
            {
                property.Refresh();
            }
        };
        // The handlers above read Properties only when they run, so creating the collection after
        // subscribing still works.
        _properties = new ObservableCollection<IDisplayItem>();
    }

    public ObservableCollection<IDisplayItem> Properties => _properties;

    public string Memory
    {
        get
        {
            // A Memory value of zero is treated like no result and shows as an empty string.
            if (_currentTestResult != null && _currentTestResult.Memory != 0)
            {
                return ValueFormatter.FormatNanoseconds(_currentTestResult.Memory);

            }

            return string.Empty;

        }
    }

    public string Cycle
    {
        get
        {
            if (_currentTestResult != null)
            {
                // The cycle count is prefixed with a localized label, so the text is rebuilt on
                // each read after a language change.
                return _localizer[StringResolver.ResolveString(-406634188)] + _currentTestResult.Cycle.ToString();

            }

            return string.Empty;
        }
    }

    public void Update(VramTestResult vramTestResult)
    {
        _currentTestResult = vramTestResult;
        // The result's own change events drive the row refresh in OnTestResultChange.
        _currentTestResult.PropertyChanged += OnTestResultChange;
        // The rows hold delegates, not values, so they always read the current result when they
        // are refreshed.
        Properties.Add(new IconValueViewModel(() => PackIconKind.Memory,() => Memory));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Refresh, () => Cycle));

    }

    private void OnTestResultChange(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
        foreach (IDisplayItem property in Properties)
        {
            property.Refresh();
        }
    }


    private void OnExecutorChange(object sender, PropertyChangedEventArgs e)
    {
        // Unlike the result handler, this one raises a full refresh but does not call Refresh on
        // the rows.
        if (e.PropertyName == StringResolver.ResolveString(-406627245))
        {
            RaisePropertyChanged2(string.Empty);
        }
    }

}
