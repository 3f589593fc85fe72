/*
 * Presents one memory module as a titled list of properties. SetModuleIndex stores the display
 * index and appends one titled value for each of name, speed, capacity and serial number that is
 * non-empty. Titles and values are passed as lambdas, so they are read anew each time they are
 * invoked, and localized titles follow language changes.
 */
using GarteVio.Providers.Icons;
using System.Collections.ObjectModel;
using System.ComponentModel;

public sealed class MemoryChannelViewModel : NotifyPropertyChangedBase, IMemoryModuleHandler, ComponentOverviewViewModel2
{
    private readonly IViewModelFactory _factory;
    private readonly ILocalizer _localisation;
    private readonly ObservableCollection<ITitledValue> _properties;
    private int _deviceIndex;

    public MemoryChannelViewModel(ILocalizer localisation, IViewModelFactory factory)
    {
        _localisation = localisation;
        _factory = factory;

        _localisation.PropertyChanged += LocalisationPropertyChanged;

        _properties = new ObservableCollection<ITitledValue>();
    }

    public ObservableCollection<ITitledValue> Properties => _properties;

    public LandaraPackIconKind TitleIcon => LandaraPackIconKind.Memory;

    /// <summary>
    /// The index is zero-based and shown one-based: device index 0 formats as 1 into the localized
    /// pattern.
    /// </summary>
    public string Name => string.Format(_localisation[UiLocalisation.Gpu], _deviceIndex + 1);

    /// <summary>
    /// Each call appends to Properties without clearing it, so calling it twice duplicates the
    /// rows.
    /// </summary>
    public void SetModuleIndex(IMemoryModuleInfo module, int deviceIndex)
    {
        _deviceIndex = deviceIndex;

        if (!string.IsNullOrEmpty(module.Name))
        {
            this._properties.Add(_factory.CreateTitledValue(() => _localisation[UiLocalisation.ColDeviceType], () => module.Name));
        }

        if (!string.IsNullOrEmpty(module.GetSpeed()))
        {
            this._properties.Add(_factory.CreateTitledValue(() => _localisation[UiLocalisation.ColCore], () => module.GetSpeed()));
        }

        if (!string.IsNullOrEmpty(module.GetCapacity()))
        {
            this._properties.Add(_factory.CreateTitledValue(() => _localisation[UiLocalisation.ColMemory], () => module.GetCapacity()));
        }

        if (!string.IsNullOrEmpty(module.GetSerialNumber()))
        {
            this._properties.Add(_factory.CreateTitledValue(() => _localisation[UiLocalisation.Monitor], () => module.GetSerialNumber()));
        }
    }

    private void LocalisationPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // An empty name raises a change for all properties, so Name picks up the new language.
        RaisePropertyChanged2(string.Empty);
    }
}
