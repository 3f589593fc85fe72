/*
 * Keeps two observable logs, the test log and the schedule upload log, and rebuilds a third,
 * time-ordered consolidated collection whenever either one is replaced or changes. Assigning Log
 * or ScheduleUploadLog moves the change handler onto the new collection, and the copy command puts
 * the consolidated lines on the clipboard, one per line.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

/// <summary>
/// Implementation of <see cref="ILogViewModel"/>: the test log, the schedule upload log and both together.
/// </summary>
public sealed class LogViewModel : NotifyPropertyChangedBase, ILogViewModel, INotifyPropertyChanged
{
    private readonly ILocalizer _localizer;
    private ObservableCollection<ILogLine> _log;
    private ObservableCollection<ILogLine> _scheduleUploadLog;
    /// <summary>
    /// Starts empty, so bindings and the copy command have a collection before either log is
    /// assigned.
    /// </summary>
    private ObservableCollection<ILogLine> _consolidatedLog = new ObservableCollection<ILogLine>();

    public LogViewModel(ILocalizer localizer)
    {
        _localizer = localizer;
        // TestLogTitle is computed from the localizer, so a language change must raise it by name.
        _localizer.PropertyChanged += (_, _) => RaisePropertyChanged2(nameof(TestLogTitle));
        CopyLogCommand = new RelayCommand(_ => Clipboard.SetText(GetText()));
    }

    public ObservableCollection<ILogLine> Log
    {
        get => _log;
        set => SetLog(ref _log, value, nameof(Log));
    }

    public ObservableCollection<ILogLine> ScheduleUploadLog
    {
        get => _scheduleUploadLog;
        set => SetLog(ref _scheduleUploadLog, value, nameof(ScheduleUploadLog));
    }

    public ObservableCollection<ILogLine> ConsolidatedLog
    {
        get => _consolidatedLog;
        set => SetReference(ref _consolidatedLog, value, null, nameof(ConsolidatedLog));
    }

    public ICommand CopyLogCommand { get; }

    public string TestLogTitle => _localizer[nameof(TestLogTitle)];

    private string GetText()
    {
        // Lines are joined with a bare newline; an empty consolidated log joins to an empty
        // string.
        return string.Join("\n", ConsolidatedLog.Select(line => line.GetDisplayText()));
    }

    private void SetLog(ref ObservableCollection<ILogLine> field, ObservableCollection<ILogLine> value, string propertyName)
    {
        // Unhooks the old collection first, so a replaced log no longer triggers rebuilds;
        // assigning the same instance keeps its handler.
        if (field != null && field != value)
        {
            field.CollectionChanged -= OnLogChanged;
        }

        // When SetReference reports no change, the handler and the consolidated view stay as they
        // are.
        if (!SetReference(ref field, value, null, propertyName))
        {
            return;
        }

        if (field != null)
        {
            field.CollectionChanged += OnLogChanged;
        }

        // Rebuilds at once so the consolidated view matches the new collection, including null,
        // which counts as empty.
        OnLogChanged(this, null);
    }

    private void OnLogChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // OrderBy is stable, so lines with equal Time keep test-log lines ahead of upload-log
        // lines. Example: test lines at 10 and 30 and an upload line at 20 give 10, 20, 30.
        var lines = (_log ?? Enumerable.Empty<ILogLine>()).Concat(_scheduleUploadLog ?? Enumerable.Empty<ILogLine>()).OrderBy(line => line.Time);
        // The collection is replaced as a whole on every change, so bindings must follow the
        // ConsolidatedLog property rather than keep the old instance.
        ConsolidatedLog = new ObservableCollection<ILogLine>(lines);
    }
}
