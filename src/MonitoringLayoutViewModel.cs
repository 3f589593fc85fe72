/*
 * Keeps the monitoring graph and table sizes as strings in the shared settings, and offers them as
 * GridLength values converted both ways for a splitter. Each get and set goes straight to the
 * settings object, so nothing is cached here. A dark-mode change in the settings passes the names
 * of both string properties to RaisePropertyChanged2.
 */
using System.Windows;

public sealed class MonitoringLayoutViewModel : NotifyPropertyChangedBase, ISplitterViewModel
{
    private readonly SettingsProvider _settings;
    private readonly GridLengthConverter _gridLengthConverter;

    public MonitoringLayoutViewModel(SettingsProvider settings)
    {
        _settings = settings;
        _gridLengthConverter = new GridLengthConverter();
        _settings.GetSettings().PropertyChanged += MonitoringLayoutViewModel_PropertyChanged;
    }

    public string FirstSize
    {
        get => _settings.GetSettings().MonitoringGraphSize;
        set => _settings.GetSettings().MonitoringGraphSize = value;
    }

    public GridLength FirstGridSize
    {
        get => ToGridLength(FirstSize);
        // The value is stored in the converter's text form; for example, a 2-star length becomes
        // "2*".
        set => FirstSize = _gridLengthConverter.ConvertToString(value);
    }

    public string SecondSize
    {
        get => _settings.GetSettings().MonitoringTableSize;
        set => _settings.GetSettings().MonitoringTableSize = value;
    }

    public GridLength SecondGridSize
    {
        get => ToGridLength(SecondSize);
        set => SecondSize = _gridLengthConverter.ConvertToString(value);
    }

    private GridLength ToGridLength(string size)
    {
        try
        {
            // Text that does not convert to a GridLength, or that makes the converter throw (such
            // as "abc"), falls back to one star.
            return _gridLengthConverter.ConvertFromString(size) is GridLength gridSize ? gridSize : new GridLength(1, GridUnitType.Star);
        }
        catch
        {
            return new GridLength(1, GridUnitType.Star);
        }
    }

    private void MonitoringLayoutViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(BaseSettings.IsDarkMode))
        {
            RaisePropertyChanged2(nameof(FirstSize));
            RaisePropertyChanged2(nameof(SecondSize));
        }
    }
}
