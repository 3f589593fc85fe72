/// <summary>
/// The settings as the program holds them once loaded. JsonSettingsStore can't load a settings file under Mono: its
/// validation parses grid sizes with WPF's GridLengthConverter.
/// </summary>
public sealed class HeldSettings : SettingsProvider
{
    private readonly AppSettings _settings = new AppSettings();

    public void Save()
    {
    }

    public AppSettings GetSettings() => _settings;

    public AppSettings GetDefaults() => new AppSettings();

    public bool GetUsingDefaults() => false;
}
