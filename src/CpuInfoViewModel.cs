/*
 * Supplies localized labels and raw values for a CPU details view. Each label getter gets text
 * from StringResolver.ResolveString for a fixed numeric id and passes it to the localizer's
 * indexer. Each value getter reads the matching item from the ICpuInfo it holds. Nothing is
 * cached, so every read reflects the current language and CPU data. A language change on the
 * localizer is passed on as a change of all properties, which makes bound views read the labels
 * again.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Providers.Icons;

public sealed class CpuInfoViewModel : NotifyPropertyChangedBase, CpuOverviewViewModel, ComponentOverviewViewModel2
{
    private readonly IRepositoryFactory _hardwareConfigViewModel;
    private readonly ICpuInfo _cpu;
    private readonly ILocalizer _localizationProvider;
    private readonly ObservableCollection<ITitledValue> _properties;

    /// <summary>
    /// The field is readonly, so views always bind to the same collection instance and follow its
    /// add and remove events.
    /// </summary>
    public ObservableCollection<ITitledValue> Properties => _properties;

    /// <inheritdoc />
    public LandaraPackIconKind TitleIcon => LandaraPackIconKind.Cpu;

    /// <inheritdoc />
    public string Name => _cpu.Name;

    /// <summary>
    /// An empty property name means every property changed under the INotifyPropertyChanged
    /// convention, so all labels are read again in the new language.
    /// </summary>
    private void LocalizationProvider_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged2(string.Empty);
    }

    private string GetLabel_Vendor()
    {
        // The label is looked up on each call rather than stored, which is why raising a change is
        // enough to switch its language.
        return _localizationProvider[StringResolver.ResolveString(-406626935)];
    }

    private string GetValueVendor()
    {
        // Values are passed through as ICpuInfo returns them, with no localization or formatting.
        return _cpu.GetVendor();
    }

    private string GetLabel_Architecture()
    {
        return _localizationProvider[StringResolver.ResolveString(-406626894)];
    }

    private string GetValueArchitecture()
    {
        return _cpu.GetArchitecture();
    }

    private string GetLabel_Model()
    {
        return _localizationProvider[StringResolver.ResolveString(-406626850)];
    }

    private string GetValueModel()
    {
        return _cpu.GetModel();
    }

    private string GetLabel_CodeName()
    {
        return _localizationProvider[StringResolver.ResolveString(-406626822)];
    }

    private string GetValueCodeName()
    {
        return _cpu.GetCodeName();
    }

    private string GetLabel_Socket()
    {
        return _localizationProvider[StringResolver.ResolveString(-406627036)];
    }

    private string GetValueSocket()
    {
        return _cpu.GetSocket();
    }

    private string GetLabel_Family()
    {
        return _localizationProvider[StringResolver.ResolveString(-406627008)];
    }

    private string GetValueFamily()
    {
        // The family number is shown as its plain identifier.
        return _cpu.GetFamily().ToString();
    }

    private string GetLabel_Stepping()
    {
        return _localizationProvider[StringResolver.ResolveString(-406626954)];
    }

    private string GetValueStepping()
    {
        return _cpu.GetStepping();
    }

    private string GetLabel_Revision()
    {
        return _localizationProvider[StringResolver.ResolveString(-406626670)];
    }

    private string GetValueRevision()
    {
        return _cpu.GetRevision();
    }

    private string GetLabel_Lithography()
    {
        return _localizationProvider[StringResolver.ResolveString(-406626626)];
    }

    private string GetValueLithography()
    {
        return _cpu.GetLithography();
    }
}
