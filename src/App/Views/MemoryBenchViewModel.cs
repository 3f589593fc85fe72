namespace App.Views;
using System;
using System.ComponentModel;
using GarteVio.Data.Benchmark.MemoryBenchmark;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Interfaces.Models.Benchmark;

/// <summary>
/// Holds the memory benchmark settings and their translated labels.
/// </summary>
public sealed class MemoryBenchViewModel : ViewModelBase, IBenchmarkSettings, IBenchmarkViewModel
{
    private readonly IAppSettings appSettings;

    private MemoryBenchmarkConfig config;

    /// <summary>
    /// Initializes a new instance of the <see cref="MemoryBenchViewModel"/> class.
    /// </summary>
    /// <param name="languageManager">The settings providing the translated texts.</param>
    public MemoryBenchViewModel(IAppSettings languageManager)
    {
        appSettings = languageManager;
        // Any change in the settings, such as a language switch, raises a change with an empty
        // property name, which tells bindings to re-read every property so all translated labels
        // refresh together.
        appSettings.PropertyChanged += new PropertyChangedEventHandler((sender, e) => gax(string.Empty));

        // A default configuration is created up front, so the setters of Run and BenchmarkType
        // have an object to write into until Config is replaced.
        config = new MemoryBenchmarkConfig();
    }

    #region Language Properties

    /// <summary>
    /// Gets the Run Title translated depending on the current language.
    /// </summary>
    public string BenchToRunTitle => appSettings["BenchToRunTitle"];

    /// <summary>
    /// Gets the All Run translated depending on the current language.
    /// </summary>
    public string BenchToRunAll => appSettings["BenchToRunAll"];

    /// <summary>
    /// Gets the All Run ToolTip translated depending on the current language.
    /// </summary>
    public string BenchToRunAllToolTip => appSettings["BenchToRunAll_ToolTip"];

    /// <summary>
    /// Gets the Specific Run translated depending on the current language.
    /// </summary>
    public string BenchToRunSpecific => appSettings["BenchToRunSpecific"];

    /// <summary>
    /// Gets the specific Run ToolTip translated depending on the current language.
    /// </summary>
    public string BenchToRunSpecificToolTip => appSettings["BenchToRunSpecific_ToolTip"];

    /// <summary>
    /// Gets the Memory BenchmarkType Title translated depending on the current language.
    /// </summary>
    public string MemoryBenchTypeTitle => appSettings["MemoryBenchTypeTitle"];

    /// <summary>
    /// Gets the Memory BenchmarkType Title ToolTip translated depending on the current language.
    /// </summary>
    public string MemoryBenchTypeToolTip => appSettings["MemoryBenchType_ToolTip"];

    /// <summary>
    /// Gets the Memory BenchmarkType Reading translated depending on the current language.
    /// </summary>
    public string MemoryBenchTypeRead => appSettings["MemoryBenchTypeRead"];

    /// <summary>
    /// Gets the Memory BenchmarkType Reading ToolTip translated depending on the current language.
    /// </summary>
    public string MemoryBenchTypeReadToolTip => appSettings["MemoryBenchTypeRead_ToolTip"];

    /// <summary>
    /// Gets the Memory BenchmarkType Write translated depending on the current language.
    /// </summary>
    public string MemoryBenchTypeWrite => appSettings["MemoryBenchTypeWrite"];

    /// <summary>
    /// Gets the Memory BenchmarkType Write ToolTip translated depending on the current language.
    /// </summary>
    public string MemoryBenchTypeWriteToolTip => appSettings["MemoryBenchTypeWrite_ToolTip"];

    /// <summary>
    /// Gets the Memory BenchmarkType Combined translated depending on the current language.
    /// </summary>
    public string MemoryBenchTypeCombined => appSettings["MemoryBenchTypeCombined"];

    /// <summary>
    /// Gets the Memory BenchmarkType Combined ToolTip translated depending on the current language.
    /// </summary>
    public string MemoryBenchTypeCombinedToolTip => appSettings["MemoryBenchTypeCombined_ToolTip"];

    #endregion

    /// <summary>
    /// Gets or sets a value indicating run.
    /// </summary>
    public BenchmarkToRun Run
    {
        // Falls back to running all benchmarks when Config has been set to null, so bindings still
        // get a value.
        get => config?.Run ?? BenchmarkToRun.All;
        set
        {
            // With a null Config, a default configuration is created to hold the value.
            config ??= new MemoryBenchmarkConfig();
            config.Run = value;
            gax(nameof(Run));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating benchmark type.
    /// </summary>
    public MemoryBenchmarkType BenchmarkType
    {
        // Falls back to the read benchmark when Config has been set to null.
        get => config?.BenchmarkType ?? MemoryBenchmarkType.Read;
        set
        {
            // With a null Config, a default configuration is created to hold the value.
            config ??= new MemoryBenchmarkConfig();
            config.BenchmarkType = value;
            gax(nameof(BenchmarkType));
        }
    }

    /// <summary>
    /// Gets or sets the benchmark configuration.
    /// </summary>
    public MemoryBenchmarkConfig Config
    {
        get => config;
        set
        {
            config = value;
            // Replacing the whole configuration changes Run and BenchmarkType at once, so the
            // empty name asks bindings to refresh every property.
            gax(string.Empty);
        }
    }
}
