/// <summary>
/// Holds application settings and their defaults, saves them, and reports whether they are the
/// defaults.
/// </summary>
public interface IStorageProvider
{
    void Save();

    AppSettings Settings();

    AppSettings DefaultSettings();

    bool IsDefault();
}
