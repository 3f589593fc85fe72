/*
 * Loads the available translations and resolves text for the chosen one. The constructor gathers
 * translation files from embedded resources and from matching files beside the entry assembly,
 * sorts them by GetRevision and records the default one. SetLanguage then picks the active file,
 * and the indexer reads each key from it, falling back to the default file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public sealed class LanguageManager : NotifyPropertyChangedBase, ILocalizer
{

    private readonly List<TranslationFile> _languages;
    private TranslationFile _selectedLanguage;
    private readonly TranslationFile _defaultLanguageModel;
    private readonly SettingsProvider _settings;

    public LanguageManager(SettingsProvider settings)
    {
        _settings = settings;

        _languages = new List<TranslationFile>();

        foreach (var resourceName in EmbeddedResourceHelper.FindEmbeddedResourceNames(StringResolver.ResolveString(-406586429)))
        {
            _languages.Add(new TranslationFile(EmbeddedResourceHelper.LoadEmbeddedResource(resourceName)));
        }

        _languages = _languages.OrderBy(lm => lm.GetRevision()).ToList();

        var executeLocation = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly()!.Location);

        if (executeLocation is not null)
        {
            // A disk file with the same revision as a loaded one replaces it, except for the
            // default language, where the existing entry stays and the disk file is added beside
            // it. Files that fail to read or parse are skipped.
            foreach (string file in Directory.EnumerateFiles(executeLocation, "*.Occtd.bin"))
            {
                try
                {
                    var content = File.ReadAllBytes(file);
                    var languageModel = new TranslationFile(content);

                    if (languageModel.GetRevision() != Strings.DefaultLanguage)
                    {
                        _languages.RemoveAll(lm => lm.GetRevision() == languageModel.GetRevision());
                    }
                    _languages.Add(new TranslationFile(File.ReadAllBytes(file)));
                }
                catch (Exception)
                {
                    // Ignored
                }
            }
        }

        _languages = _languages.OrderBy(lm => lm.GetRevision()).ToList();

        // "*" heads both lists as the automatic choice that SetLanguage handles.
        Languages = new List<string> { "*" };
        _languageCodes = new List<string> { "*" };
        foreach (var languageModel in _languages)
        {
            Languages.Add(languageModel.GetRevision());
            // Culture names from every file are appended, so one revision can add several codes.
            _languageCodes.AddRange(languageModel.GetCultures());
        }

        _defaultLanguageModel = _languages.Find(lm => lm.GetRevision() == Strings.DefaultLanguage);

        SetLanguage(settings.GetSettings().Language);
    }

    public List<string> Languages { get; }

    private readonly List<string> _languageCodes;

    public List<string> LanguageCodes => _languageCodes;

    public string CurrentTwoLetterLanguageCode => _selectedLanguage == null ? Strings.English : _selectedLanguage.GetLanguage();

    public void SetLanguage(string selectedLanguageCode)
    {
        // Auto switch to system culture.
        if (selectedLanguageCode == "*")
        {
            // Picks the first file listing CurrentUICulture.Name and uses the default file if none
            // does.
            var systemLanguageModel = _languages.Find(lm => lm.GetCultures().Contains(CultureInfo.CurrentUICulture.Name));
            _selectedLanguage = systemLanguageModel ?? _defaultLanguageModel;
            // An empty property name tells bindings to re-read every property, including all
            // indexer lookups.
            RaisePropertyChanged2(String.Empty);

            return;
        }

        _selectedLanguage = _languages.Find(lm => lm.GetRevision() == selectedLanguageCode);
        _selectedLanguage ??= _defaultLanguageModel;
        RaisePropertyChanged2(String.Empty);
    }

    public string GetLocalizedString(string twoLetterCode)
    {
        var languageModel = _languages.Find(lm => lm.GetCultures().Contains(twoLetterCode));
        // Returns the revision of the first file whose cultures include the code, or an empty
        // string if none does.
        return languageModel != null ? languageModel.GetRevision() : string.Empty;
    }

    public string this[string key]
    {
        get
        {
            // A key missing from the selected file is read from the default file instead.
            return FixForUsToUk(_selectedLanguage != null && _selectedLanguage.GetTranslations().ContainsKey(key) ? _selectedLanguage.GetTranslations()[key] : _defaultLanguageModel.GetTranslations()[key]);
        }
    }

    private static string FixForUsToUk(string text)
    {
        // Collapses runs of spaces and trims them from both ends, so "a  b " becomes "a b". Only
        // the space character is handled this way.
        return String.Join(" ", text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
    }
}
