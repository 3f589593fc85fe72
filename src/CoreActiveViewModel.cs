/*
 * Represents one CPU core as a toggle in a core-selection list, and reads and writes its on/off
 * state directly in the CoreActive list of the settings passed to Apply. Apply must run before
 * Active is read or set, because both dereference the stored settings.
 */
using System;
using System.ComponentModel;

public sealed class CoreActiveViewModel : ViewModelBase, ICoreSelectionItem, INotifyPropertyChanged
{
    private int _id;
    private readonly ILocalizationService _localizationService;
    private CpuLandaraAdvancedThreadSettings _settings;

    public CoreActiveViewModel(ILocalizationService localizationService)
    {
        _localizationService = localizationService;

        _localizationService.PropertyChanged += OnLanguageChanged;
    }

    public int Id
    {
        get { return _id; }
    }
    public string Name
    {
        get { return string.Format(_localizationService[ResourceStrings.GetString(1375877947)], Id); }
    }
    public bool Active
    {
        get { return _settings.CoreActive.Contains(Id); }
        set
        {
            // Skips the write and the notification when the state would not change.
            if (Active == value)
            {
                return;
            }

            if (value)
            {
                // This guard stops this path from adding a duplicate Id.
                if (!_settings.CoreActive.Contains(Id))
                {
                    _settings.CoreActive.Add(Id);
                }
            }
            else
            {
                // Removes every occurrence of this Id, e.g. CoreActive [0, 2, 2] with Id 2 becomes
                // [0].
                _settings.CoreActive.RemoveAll(PredicateDelegate);
            }

            OnPropertyChanged(ResourceStrings.GetString(1375877959));
        }
    }

    /// <summary>
    /// Rebinds the item to new settings and a new Id without raising any notification itself.
    /// </summary>
    public void Apply(CpuLandaraAdvancedThreadSettings settings, int id)
    {
        _settings = settings;
        _id = id;
    }

    private bool PredicateDelegate(int a)
    {
        return a == Id;
    }

    private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(string.Empty);
    }
}
