/*
 * Reads all language files once, on the first use of Instance, into Languages and LanguageNames,
 * next to a built-in English that holds no translations and starts active. LoadLanguage swaps the
 * active language and raises OnChangeLanguage, after which subscribers call Translate or its short
 * alias for new texts. Every lookup is a linear search of the active language's list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace LANDARA.Translation
{
    /// <summary>
    /// The languages read from the files in Global.LanguageFilesFolder (key=value lines, the language name
    /// under Global.LanguageNameKey) and the active one. Keys are the English texts; a key without a
    /// translation stays as it is. Loading a language tells every subscriber to translate again.
    /// </summary>
    public class Translator
    {
        private static Translator _instance;
        private static object _syncRoot = new object();

        public List<Language> Languages = new List<Language>();
        public List<string> LanguageNames = new List<string>();
        private Language _activeLanguage;

        public event OnChangeLanguageEventHandler OnChangeLanguage;

        public Translator()
        {
        }

        public static Translator Instance
        {
            get
            {
                // The lock makes concurrent first calls create one instance and read the files
                // once.
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new Translator();
                        _instance._ReadLanguageFiles();
                    }
                }
                return _instance;
            }
        }

        [XmlIgnore]
        public Language ActiveLanguage
        {
            get { return _activeLanguage; }
        }

        private void _ReadLanguageFiles()
        {
            Language english = new Language();
            english.Name = "English";
            Languages.Add(english);
            if (Directory.Exists(Global.LanguageFilesFolder))
            {
                foreach (string file in Directory.GetFiles(Global.LanguageFilesFolder))
                {
                    Language language = new Language();
                    foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        int separator = line.IndexOf(Global.TranslationSeparator);
                        // Skips lines with no separator (-1) and lines that start with it (empty
                        // key); only the first separator splits, so later ones stay in the value.
                        if (separator <= 0)
                            continue;
                        string key = line.Substring(0, separator), value = line.Substring(separator + 1);
                        if (key == Global.LanguageNameKey)
                            language.Name = value;
                        else
                            language.Translations.Add(new Translation(key, value));
                    }
                    // A file without the name key is dropped, and a repeated name, English
                    // included, keeps the language read first.
                    if (language.Name != null && !Languages.Exists(l => l.Name == language.Name))
                        Languages.Add(language);
                }
            }
            Languages.Sort(new LanguageComparer());
            // LanguageNames is filled after sorting, so it matches Languages index for index.
            foreach (Language language in Languages)
                LanguageNames.Add(language.Name);
            _activeLanguage = english;
        }

        /// <summary>
        /// An unknown name loads English.
        /// </summary>
        public void LoadLanguage(string name)
        {
            // The last fallback, a nameless empty language that translates nothing, is reached
            // only if English was taken out of the public list.
            _activeLanguage = Languages.Find(l => l.Name == name) ?? Languages.Find(l => l.Name == "English") ?? new Language();
            // Subscribers are told even when the same language is loaded again.
            if (OnChangeLanguage != null)
                OnChangeLanguage(this, EventArgs.Empty);
        }

        public string Translate(string key)
        {
            // The active language is null only on an instance built with the public constructor
            // and never loaded.
            if (key == null || _activeLanguage == null)
                return key;
            // With a duplicated key, the first line read for it wins.
            Translation translation = _activeLanguage.Translations.Find(t => t.key == key);
            return translation == null ? key : translation.value;
        }

        public string _(string key)
        {
            return Translate(key);
        }
    }
}
