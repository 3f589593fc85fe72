/*
 * Turns one CPU Landara test result into a list of icon-and-text rows for display, plus a
 * localized cycle line. Update stores the result, listens for its changes and appends rows whose
 * text comes from lambdas over the private properties below, so a row shows current values
 * whenever it is refreshed. When the result or the language changes, the view model raises a
 * change for every property and calls Refresh on each row. Before Update, the text properties fall
 * back to default enum values or to empty text.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.Landara;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using App.Ui;

public sealed class CpuLandaraTestViewModel : ViewModelBase, ICpuLandaraResultConsumer, INotifyPropertyChanged
{
    private readonly ILocalizer _localizationService;
    private CpuLandaraTestResult _cpuLandaraTestResult;
    private readonly ObservableCollection<IDisplayItem> _properties;

    public CpuLandaraTestViewModel(ILocalizer localizationService)
    {
        _localizationService = localizationService;

        _localizationService.PropertyChanged += OnLanguageChanged;
        _properties = new ObservableCollection<IDisplayItem>();
    }

    public ObservableCollection<IDisplayItem> Properties => _properties;

    public string Cycle
    {
        get
        {
            // Stays empty until Update has given a result.
            if (_cpuLandaraTestResult != null)
            {
                // Appends the cycle number straight after the localized prefix and adds no
                // separator here.
                return _localizationService[ResourceStrings.GetString(1375875051)] + _cpuLandaraTestResult.Cycle;
            }
            else
            {
                return string.Empty;
            }
        }
    }

    public void Update(CpuLandaraTestResult cpuLandaraTestResult)
    {
        _cpuLandaraTestResult = cpuLandaraTestResult;

        // Any property change on the result, whatever its name, re-raises all properties of this
        // view model and refreshes every row.
        _cpuLandaraTestResult.PropertyChanged += (sender, args) =>
        {
            OnPropertyChanged(string.Empty);

            foreach (var prop in Properties)
            {
                prop.Refresh();
            }
        };

        // Rows hold lambdas rather than strings, so later Refresh calls read the text again in the
        // current language and from the current result values.
        Properties.Add(new IconValueViewModel(() => PackIconKind.FlaskOutline, () => LandaraInstructionSet));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Cogs, () => DataSet));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Cogs, () => Mode));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Cogs, () => LoadType));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Memory, () => MemoryUsed));
        Properties.Add(new IconValueViewModel(() => PackIconKind.Refresh, () => Cycle));

        // In Advanced thread mode no thread-count row is added, which leaves six rows instead of
        // seven.
        if (_cpuLandaraTestResult.Threads != CpuLandaraThreads.Advanced)
        {
            Properties.Add(new IconValueViewModel(() => PackIconKind.AccountHardHat, () => Threads));
        }
    }

    private string GetTextFromLandaraInstructionSet(CpuLandaraInstructionSet landaraInstructionSet)
    {
        switch (landaraInstructionSet)
        {
            case CpuLandaraInstructionSet.Avx:
                return _localizationService[ResourceStrings.GetString(1375900522)];
            case CpuLandaraInstructionSet.Avx2:
                return _localizationService[ResourceStrings.GetString(1375900556)];
            case CpuLandaraInstructionSet.Avx512:
                return _localizationService[ResourceStrings.GetString(1375900591)];
            case CpuLandaraInstructionSet.Sse:
            // Unrecognized values get the Sse text.
            default:
                return _localizationService[ResourceStrings.GetString(1375900488)];
        }
    }

    private string GetTextFromMode(CpuLandaraMode cpuLandaraMode)
    {
        switch (cpuLandaraMode)
        {
            case CpuLandaraMode.Normal:
                return _localizationService[ResourceStrings.GetString(1375874052)];
            case CpuLandaraMode.Extreme:
                return _localizationService[ResourceStrings.GetString(1375874084)];
            // Any other mode value gets the Normal text.
            default:
                return _localizationService[ResourceStrings.GetString(1375874052)];
        }
    }

    private string GetTextFromDataset(CpuLandaraDataSet cpuLandaraDataset)
    {
        switch (cpuLandaraDataset)
        {
            case CpuLandaraDataSet.Small:
                return _localizationService[ResourceStrings.GetString(1375874117)];
            case CpuLandaraDataSet.Medium:
                return _localizationService[ResourceStrings.GetString(1375874145)];
            case CpuLandaraDataSet.Large:
                return _localizationService[ResourceStrings.GetString(1375874206)];
            // Other values get the Small text.
            default:
                return _localizationService[ResourceStrings.GetString(1375874117)];
        }
    }

    private string GetTextFromLoadType(CpuLandaraLoadType cpuLandaraLoadType)
    {
        switch (cpuLandaraLoadType)
        {
            case CpuLandaraLoadType.Variable:
                return _localizationService[ResourceStrings.GetString(1375874234)];
            case CpuLandaraLoadType.Steady:
                return _localizationService[ResourceStrings.GetString(1375874266)];
            // Other values get the Variable text.
            default:
                return _localizationService[ResourceStrings.GetString(1375874234)];
        }
    }

    private void OnLanguageChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        OnPropertyChanged(string.Empty);

        // Rows are separate objects whose text comes from the lambdas given in Update, so each one
        // is asked to refresh as well.
        foreach (var prop in Properties)
        {
            prop.Refresh();
        }
    }

    private string LandaraInstructionSet
    {
        // Before Update the null result falls back to Sse, just as DataSet, Mode and LoadType fall
        // back to Small, Normal and Variable.
        get { return GetTextFromLandaraInstructionSet(_cpuLandaraTestResult?.LandaraInstructionSet ?? CpuLandaraInstructionSet.Sse); }
    }
    private string DataSet
    {
        get { return GetTextFromDataset(_cpuLandaraTestResult?.DataSet ?? CpuLandaraDataSet.Small); }
    }
    private string Mode
    {
        get { return GetTextFromMode(_cpuLandaraTestResult?.Mode ?? CpuLandaraMode.Normal); }
    }
    private string LoadType
    {
        get { return GetTextFromLoadType(_cpuLandaraTestResult?.LoadType ?? CpuLandaraLoadType.Variable); }
    }

    private string Threads
    {
        // The format string is taken from ResourceStrings as is, while the unit word after the
        // count goes through the localizer.
        get { return _cpuLandaraTestResult != null ? string.Format(ResourceStrings.GetString(1375913354), _cpuLandaraTestResult.ThreadCount, _localizationService[ResourceStrings.GetString(1375874982)]) : string.Empty; }
    }

    private string MemoryUsed
    {
        // Before Update the fallback text comes straight from ResourceStrings, without
        // localization.
        get { return _cpuLandaraTestResult != null ? ValueFormatter.FormatNanoseconds(_cpuLandaraTestResult.MemoryUsed) : ResourceStrings.GetString(1375900456); }
    }
}
