/*
 * Tests LogViewModel's consolidated log, which merges the test log and the schedule upload log
 * into one time-ordered list. The list follows lines added to the current collections and drops a
 * collection once it is replaced. A localizer that returns keys unchanged stands in for real
 * translations.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GarteVio.Data.Tests;
using Xunit;

public class LogViewModelTests
{
    private sealed class Localizer : ILocalizer
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public List<string> Languages => new List<string>();
        public List<string> LanguageCodes => new List<string>();
        public string CurrentTwoLetterLanguageCode => "en";
        public void SetLanguage(string languageCode) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        public string this[string key] => key;
        public string GetLocalizedString(string key) => key;
    }

    /// <summary>
    /// Each log line carries one Info entry at the given offset; the offsets set the merge order.
    /// </summary>
    private static ILogLine Line(int seconds, string text)
    {
        var line = new TestLogLine();
        line.AddLogLine(TestLogLineType.Info, TimeSpan.FromSeconds(seconds), text);
        return line;
    }

    [Fact]
    public void ConsolidatedLog_MergesTestAndUploadLinesInTimeOrder_AndFollowsNewLines()
    {
        var log = new ObservableCollection<ILogLine> { Line(1, "start"), Line(5, "end") };
        var upload = new ObservableCollection<ILogLine> { Line(3, "upload") };
        var viewModel = new LogViewModel(new Localizer()) { Log = log, ScheduleUploadLog = upload };

        Assert.Equal(new[] { "start", "upload", "end" }, viewModel.ConsolidatedLog.Select(l => l.LineStr));

        // Added after setup, the new line lands last because 7 s is later than every existing
        // line.
        upload.Add(Line(7, "uploaded"));
        Assert.Equal("uploaded", viewModel.ConsolidatedLog.Last().LineStr);

        // Replacing Log drops "start" and "end". The "old run" line added to the discarded
        // collection must not show up.
        viewModel.Log = new ObservableCollection<ILogLine>();
        log.Add(Line(9, "old run"));
        Assert.Equal(new[] { "upload", "uploaded" }, viewModel.ConsolidatedLog.Select(l => l.LineStr));
    }
}
