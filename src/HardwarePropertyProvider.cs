using System.ComponentModel;

public sealed class HardwarePropertyProvider : NotifyPropertyChangedBase, IHardwareView, IScoreResult
{
    private readonly ILocalizer _translator;
    private MemoryBenchmarkTest _memoryBenchmarkConfig;

    public HardwarePropertyProvider(ILocalizer translator)
    {
        _translator = translator;
        _translator.PropertyChanged += (_, _) => RaisePropertyChanged2(string.Empty);
    }

    public string CurrentScore => _memoryBenchmarkConfig != null && _memoryBenchmarkConfig.Score != 0 ? ValueFormatter.FormatHundredths(_memoryBenchmarkConfig.Score) : "--------";

    public string Title => _memoryBenchmarkConfig == null ? string.Empty : _translator[MemoryBenchmarkTypeExtensions.GetDisplayName(_memoryBenchmarkConfig.BenchType)];

    public void Update(TestRecordBase memoryBenchmarkConfig)
    {
        if (memoryBenchmarkConfig is not MemoryBenchmarkTest config)
            return;

        _memoryBenchmarkConfig = config;
        _memoryBenchmarkConfig.PropertyChanged += MemoryBenchmarkConfig_PropertyChanged;
    }

    private void MemoryBenchmarkConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(MemoryBenchmarkTest.Score))
            RaisePropertyChanged2(string.Empty);
    }
}
