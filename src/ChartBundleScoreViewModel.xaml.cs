/*
 * Shows the score of a memory benchmark as a header. Update keeps a test record only when it is a
 * MemoryBenchmarkTest. After that, a change to that record's Score or any change in the
 * localization service makes the view model raise a change for all properties. The bound view then
 * re-reads CurrentScore, Title and HardwareTitle.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using MaterialDesignThemes.Wpf;

[SuppressMessage("Design", "CA1063:Implement IDisposable Correctly")]
[SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable")]
public sealed class BenchmarkHeaderViewModel : ViewModelBase, IHardwareView, IScoreResult, INotifyPropertyChanged
{
    private readonly ILocalizationService _languageProvider;
    private MemoryBenchmarkTest _benchmarkResult;
    private readonly IRepositoryFactory _testContext;

    public BenchmarkHeaderViewModel(ILocalizationService languageProvider, IRepositoryFactory testContext)
    {
        _languageProvider = languageProvider;
        _testContext = testContext;
        _languageProvider.PropertyChanged += OnPropertyChanged;
    }

    public string CurrentScore
    {
        get
        {
            // A null result and a score of exactly 0 both show "N/A". Any other score is formatted
            // with ValueFormatter.FormatHundredths.
            return _benchmarkResult is not null && _benchmarkResult.Score != 0 ? ValueFormatter.FormatHundredths(_benchmarkResult.Score) : "N/A";
        }
    }

    public void Update(TestRecordBase entry)
    {
        // Entries that are not a MemoryBenchmarkTest are ignored, and the previous result stays shown.
        if (entry is not MemoryBenchmarkTest memoryBenchmark)
        {
            return;
        }

        _benchmarkResult = memoryBenchmark;

        _benchmarkResult.PropertyChanged += (_, args) =>
        {
            if (args.PropertyName == nameof(MemoryBenchmarkTest.Score))
            {
                // An empty property name tells WPF bindings that every property may have changed,
                // so CurrentScore and Title are both read again.
                NotifyPropertyChanged(string.Empty);
            }
        };

        NotifyPropertyChanged(string.Empty);
    }

    [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters")]
    public string HardwareTitle => $"{_testContext.GetLicenseRepository().Type}/{_testContext.GetLicenseRepository().GetTimings()}:{_languageProvider["localizationValidationConfiguration"]}";

    public PackIconKind TitleIcon => PackIconKind.AccountHardHat;

    /// <summary>
    /// Stays empty until Update has stored a result. A null lookup of the bench type's display name
    /// falls back to an empty string.
    /// </summary>
    public string Title => _benchmarkResult is null ? string.Empty : _languageProvider[MemoryBenchmarkTypeExtensions.GetDisplayName(_benchmarkResult.BenchType)] ?? string.Empty;

    private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        NotifyPropertyChanged(string.Empty);
    }
}
