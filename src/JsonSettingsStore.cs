/*
 * Loads application settings from a JSON file once at construction and writes them back on Save. A
 * missing, unreadable, unparseable, null or invalid file leaves fresh AppSettings in place and
 * sets ReSaveNeeded, which GetUsingDefaults exposes. SettingsPath is recomputed on every call, so
 * a command-line config file redirects both loading and saving.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

public sealed class JsonSettingsStore : SettingsProvider
{
    private AppSettings _settings;
    private AppSettings _defaultSettings;
    /// <summary>
    /// True whenever the loaded settings were replaced by a new AppSettings, so callers can tell
    /// they hold defaults.
    /// </summary>
    private bool ReSaveNeeded;
    private ICommandLineOptions _commandLineOptions;
    private string _configFileFolderPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
    private string _configFileName = StringResolver.ResolveString(-406599189);

    public JsonSettingsStore(ICommandLineOptions commandLineOptions)
    {
        _commandLineOptions = commandLineOptions;
        _defaultSettings = new AppSettings();
        try
        {
            if (!File.Exists(SettingsPath()))
            {
                _settings = new AppSettings();
                ReSaveNeeded = true;
            }
            else
            {
                var json = File.ReadAllText(SettingsPath());
                // JSON text of null deserializes to null here without throwing; the check after
                // the try block replaces it with defaults.
                _settings = JsonConvert.DeserializeObject<AppSettings>(json);
                ReSaveNeeded = false;
            }
        }
        catch
        {
            // Any failure while reading or parsing, such as malformed JSON or denied access, ends
            // here with defaults.
            _settings = new AppSettings();
            ReSaveNeeded = true;
        }
        //If reading a non-existing value reinitilize to be set to defaults for any null value
        if (GetSettings() == null || !GetSettings().ValidateSettings())
        {
            _settings = new AppSettings();
            ReSaveNeeded = true;
        }
    }
    private string SettingsPath()
    {
        // ConfigFile is used only when the options, their common arguments and ConfigFile are all
        // non-null; otherwise the file sits next to the entry assembly.
        return _commandLineOptions?.GetCommonArguments()?.ConfigFile ?? Path.Combine(_configFileFolderPath, _configFileName);
    }

    public AppSettings GetSettings() => _settings;
    public AppSettings GetDefaults() => _defaultSettings;
    public bool GetUsingDefaults() => ReSaveNeeded;
    public void Save()
    {
        var path = SettingsPath();
        var json = JsonConvert.SerializeObject(this.GetSettings(), Formatting.Indented,
            new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });

        // if the file doesn't exist, just save
        if (!File.Exists(path))
        {
            File.WriteAllText(path, json);
            return;
        }

        // first remove the hidden flag
        var oldAttributes = File.GetAttributes(path);
        var wasHidden = (oldAttributes & FileAttributes.Hidden) == FileAttributes.Hidden;
        if (wasHidden)
        {
            oldAttributes = oldAttributes & ~FileAttributes.Hidden;
            // Overwriting an existing hidden file fails with UnauthorizedAccessException on
            // Windows, so the flag has to be cleared before writing.
            File.SetAttributes(path, oldAttributes);
        }
        // second save json
        File.WriteAllText(path, json);

        //reset hidden state
        if (!wasHidden)
            return;
        // OR-ing Hidden back onto the attributes read earlier keeps every other attribute as it
        // was.
        oldAttributes = oldAttributes | FileAttributes.Hidden;
        File.SetAttributes(path, oldAttributes);
    }
}
