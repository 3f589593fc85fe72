/*
 * Builds the motherboard panel's list of titled values from the settings repository. A row for
 * model, vendor or revision is added only when that value is non-empty at construction time. Each
 * row's title and value are delegates, so they are read again on demand and can follow language
 * changes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using GarteVio.Providers.Icons;

public sealed class MotherboardInfoViewModel : NotifyPropertyChangedBase, IBiosInfo, ComponentOverviewViewModel2, INotifyPropertyChanged
{
    private readonly IRepositoryFactory repositoryFactory;
    private readonly ISettingsRepository settingsRepository;
    private readonly ILocalizer localizer;
    private readonly ObservableCollection<ITitledValue> properties;
    private readonly string biosVersion;
    private readonly string biosDate;

    public MotherboardInfoViewModel(IRepositoryFactory repositoryFactory, ILocalizer localizer, IViewModelFactory viewModelFactory)
    {
        this.repositoryFactory = repositoryFactory;
        this.localizer = localizer;
        settingsRepository = this.repositoryFactory.GetSettingsRepository();
        this.localizer.PropertyChanged += OnLocalizerPropertyChanged;

        properties = new ObservableCollection<ITitledValue>();
        // Without a repository the list stays empty; the localizer subscription above is already
        // in place.
        if (settingsRepository == null)
        {
            return;
        }
        if (!string.IsNullOrEmpty(settingsRepository.GetSectionModel()))
        {
            // The emptiness check decides only whether the row exists. GetModelValue is what the
            // row reads later, so a value emptied afterwards shows as a blank row.
            properties.Add(viewModelFactory.CreateTitledValue(() => this.localizer["MotherboardModelTitle"], GetModelValue));
        }
        if (!string.IsNullOrEmpty(settingsRepository.GetSectionVendor()))
        {
            properties.Add(viewModelFactory.CreateTitledValue(GetVendorTitle, () => settingsRepository.GetSectionVendor()));
        }
        if (!string.IsNullOrEmpty(settingsRepository.GetSectionRevision()))
        {
            properties.Add(viewModelFactory.CreateTitledValue(GetRevisionTitle, () => settingsRepository.GetSectionRevision()));
        }
    }
    
    /// <summary>
    /// Always the same collection instance; rows are added only in the constructor.
    /// </summary>
    public ObservableCollection<ITitledValue> Properties
    {
        get
        {
            return properties;
        }
    }

    public LandaraPackIconKind TitleIcon
    {
        get
        {
            return LandaraPackIconKind.Motherboard;
        }
    }
    
    public string Name
    {
        get
        {
            return settingsRepository.Name;
        }
    }
    
    public string BiosVersion
    {
        get
        {
            return biosVersion;
        }
    }
    
    public string BiosDate
    {
        get
        {
            return biosDate;
        }
    }
    
    private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty name signals that every property of this view model changed after a language
        // switch.
        RaisePropertyChanged2(string.Empty);
    }
    
    private string GetModelValue()
    {
        return settingsRepository.GetSectionModel();
    }
    
    private string GetVendorTitle()
    {
        return localizer["MotherboardVendorTitle"];
    }
    
    private string GetRevisionTitle()
    {
        return localizer["MotherboardRevisionTitle"];
    }
}
