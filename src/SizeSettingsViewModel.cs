/*
 * Exposes two size strings kept in the settings object as WPF GridLength values for a splitter,
 * converting in both directions with GridLengthConverter.
 */
using System.Windows;

public sealed class SizeSettingsViewModel : NotifyPropertyChangedBase, ISplitterViewModel
{
    private readonly SettingsProvider _settings;
    private readonly GridLengthConverter _gridLengthConverter;

    public SizeSettingsViewModel(SettingsProvider settings)
    {
        _settings = settings;
        _gridLengthConverter = new GridLengthConverter();
        _settings.GetSettings().PropertyChanged += SizeSettingsViewModel_PropertyChanged;
    }

    public string FirstSize
    {
        get => _settings.GetSettings().TestingGraphSize;
        set => _settings.GetSettings().TestingGraphSize = value;
    }

    /// <summary>
    /// A null, empty or unparsable setting falls back to one star. For example, "2*" gives a 2-star
    /// length and "250" gives a 250-pixel length.
    /// </summary>
    public GridLength FirstGridSize
    {
        get
        {
            try
            {
                object converted = _gridLengthConverter.ConvertFromString(this.FirstSize);
                if (converted is GridLength)
                {
                    return (GridLength)converted;
                }
            }
            catch
            {
            }

            return new GridLength(1, GridUnitType.Star);
        }
        set
        {
            // Stores the converter's text form, so the next get parses it back to the same length.
            this.FirstSize = _gridLengthConverter.ConvertToString(value);
        }
    }

    public string SecondSize
    {
        get => _settings.GetSettings().TestingTableSize;
        set => _settings.GetSettings().TestingTableSize = value;
    }

    public GridLength SecondGridSize
    {
        get
        {
            try
            {
                object converted = _gridLengthConverter.ConvertFromString(this.SecondSize);
                if (converted is GridLength)
                {
                    return (GridLength)converted;
                }
            }
            catch
            {
            }

            return new GridLength(1, GridUnitType.Star);
        }
        set
        {
            this.SecondSize = _gridLengthConverter.ConvertToString(value);
        }
    }

    private void SizeSettingsViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only a dark-mode change raises notices, and only for the two string properties; the
        // GridLength properties get no notice from here.
        if (e.PropertyName == nameof(BaseSettings.IsDarkMode))
        {
            RaisePropertyChanged2(nameof(FirstSize));
            RaisePropertyChanged2(nameof(SecondSize));
        }
    }
}
