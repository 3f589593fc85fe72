/*
 * Shows the CPU instruction set recorded in a power supply test result as a localized row.
 * SetResult stores the result, subscribes to its change events and adds an icon row whose value is
 * read through GetInstructionSetValue from InstructionSet. A change on the result or on the
 * localizer raises a change for all properties and then calls Refresh on each row. The text
 * therefore follows both a new result value and a new language. Until SetResult is called,
 * InstructionSet is empty and there are no rows.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using App.Ui;
using MaterialDesignThemes.Wpf;
using GarteVio.Data.Tests.PowerSupply;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Providers.Localization;

public sealed class CpuInstructionSetViewModel : NotifyPropertyChangedBase, IPowerSupplyView, IPropertyCollection
{
    private PowerSupplyTestResult? _powerSupplyTestResult;
    private readonly IRepositoryFactory _hardwareConfigProvider;
    private readonly ILocalizer _localizationProvider;
    /// <summary>
    /// Holds the rows shown for the result; SetResult adds to it and both change handlers refresh
    /// every row in it.
    /// </summary>
    private readonly ObservableCollection<IDisplayItem> _properties;

    public CpuInstructionSetViewModel(IRepositoryFactory hardwareConfigProvider, ILocalizer localizationProvider)
    {
        _hardwareConfigProvider = hardwareConfigProvider;
        _localizationProvider = localizationProvider;
        _localizationProvider.PropertyChanged += LocalizationProvider_PropertyChanged;
        _properties = new ObservableCollection<IDisplayItem>();
    }

    /// <inheritdoc />
    public ObservableCollection<IDisplayItem> Properties => _properties;

    public string InstructionSet
    {
        get
        {
            // Before SetResult runs there is no result, so the text is empty rather than a default
            // instruction set.
            if (_powerSupplyTestResult != null)
            {
                return GetInstructionSet(_powerSupplyTestResult.CpuLandaraInstructionSet);
            }

            return string.Empty;
        }
    }

    private string GetInstructionSet(CpuLandaraInstructionSet instructionSet)
    {
        // Each listed member maps to its own localized text; any other value falls back to the
        // same SSE text as Sse.
        switch (instructionSet)
        {
            case CpuLandaraInstructionSet.Avx: return _localizationProvider[LocalizationIds.PowerSupplySummary_InstructionSet_Avx];
            case CpuLandaraInstructionSet.Avx2: return _localizationProvider[LocalizationIds.PowerSupplySummary_InstructionSet_Avx2];
            // The AVX-512 member is shown with the text stored under the Avx512f key.
            case CpuLandaraInstructionSet.Avx512: return _localizationProvider[LocalizationIds.PowerSupplySummary_InstructionSet_Avx512f];
            case CpuLandaraInstructionSet.Sse: return _localizationProvider[LocalizationIds.PowerSupplySummary_InstructionSet_Sse];
            default: return _localizationProvider[LocalizationIds.PowerSupplySummary_InstructionSet_Sse];
        }
    }

    /// <summary>
    /// value must not be null, since its event is subscribed right away; each call subscribes again
    /// and appends one more row, so calling it twice shows two rows.
    /// </summary>
    public void SetResult(PowerSupplyTestResult value)
    {
        _powerSupplyTestResult = value;
        _powerSupplyTestResult.PropertyChanged += PowerSupplyTestResultPropertyChanged;
        // The value is read through a delegate, so the row shows the current instruction set each
        // time it is refreshed.
        Properties.Add(new IconValueViewModel(() => { return PackIconKind.FlaskOutline; }, GetInstructionSetValue));
    }

    private void PowerSupplyTestResultPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
        foreach (var row in Properties)
        {
            // The rows are refreshed again so that they read their values once more after the
            // result changes.
            row.Refresh();
        }
    }

    /// <summary>
    /// A language change both re-raises every property and makes each row fetch its localized text
    /// again.
    /// </summary>
    private void LocalizationProvider_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
        foreach (var row in Properties)
        {
            row.Refresh();
        }
    }

    private string GetInstructionSetValue()
    {
        return InstructionSet;
    }
}
