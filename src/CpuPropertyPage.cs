/*
 * Presents a CPU's details as a titled property group with a CPU icon and the CPU name. Each
 * detail is a pair of private methods: a title looked up in the localization service by a resource
 * key, and a value read from the ICpuInfo. OnLocalizationChanged raises a change for all
 * properties, so bound titles are read again in the new language.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Providers.Icons;

public sealed class CpuPropertyPage : ViewModelBase, CpuComponentOverviewViewModel, ITitledPropertyGroup, INotifyPropertyChanged
{
    private readonly ITestContext _testContext;
    private readonly ICpuInfo _cpuInfo;
    private readonly ILocalizationService _localizationService;
    private readonly ObservableCollection<ILocalizedEntry> _properties;

    /// <summary>
    /// Exposes the same collection instance held in the field; the getter never replaces it.
    /// </summary>
    public ObservableCollection<ILocalizedEntry> Properties => _properties;

    public LandaraPackIconKind TitleIcon => LandaraPackIconKind.Cpu;

    public string Name => _cpuInfo.Name;

    private void OnLocalizationChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty property name signals that every property changed, so listeners re-read all
        // localized titles at once.
        OnPropertyChanged(string.Empty);
    }

    private string GetVendorTitle()
    {
        // Titles are fetched from the localization service on every call, not cached, so they
        // follow language switches.
        return _localizationService[ResourceStrings.GetString(1375875912)];
    }

    private string GetVendorValue()
    {
        return _cpuInfo.GetVendorName();
    }

    private string GetTechnologyTitle()
    {
        return _localizationService[ResourceStrings.GetString(1375875949)];
    }

    private string GetTechnologyValue()
    {
        return _cpuInfo.GetTechnology();
    }

    private string GetArchitectureTitle()
    {
        return _localizationService[ResourceStrings.GetString(1375876017)];
    }

    private string GetArchitectureValue()
    {
        return _cpuInfo.GetArchitecture();
    }

    private string GetCodeNameTitle()
    {
        return _localizationService[ResourceStrings.GetString(1375876053)];
    }

    private string GetCodeNameValue()
    {
        return _cpuInfo.GetCodeName();
    }

    private string GetPackageTitle()
    {
        return _localizationService[ResourceStrings.GetString(1375876091)];
    }

    private string GetPackageValue()
    {
        return _cpuInfo.GetPackage();
    }

    private string GetFamilyTitle()
    {
        return _localizationService[ResourceStrings.GetString(1375875103)];
    }

    private string GetFamilyValue()
    {
        // Only the family value is passed through ValueFormatter.FormatValueWithLimit; the other
        // values are returned as ICpuInfo gives them.
        return ValueFormatter.FormatValueWithLimit(_cpuInfo.GetFamily());
    }

    private string GetModelTitle()
    {
        return _localizationService[ResourceStrings.GetString(1375875113)];
    }

    private string GetModelValue()
    {
        return _cpuInfo.GetModel();
    }

    private string GetRevisionTitle()
    {
        return _localizationService[ResourceStrings.GetString(1375875149)];
    }

    private string GetRevisionValue()
    {
        return _cpuInfo.GetRevision();
    }

    private string GetSteppingTitle()
    {
        return _localizationService[ResourceStrings.GetString(1375875217)];
    }

    private string GetSteppingValue()
    {
        return _cpuInfo.GetStepping();
    }
}
