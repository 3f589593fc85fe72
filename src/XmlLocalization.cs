/*
 * Parses a localization XML document from a byte array into a default culture, a list of language
 * names, a key-to-text translation dictionary and a two-letter ISO language code. All element and
 * attribute paths come from resource strings. The getters return the live list and dictionary
 * instances, so callers can change them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;

public sealed class XmlLocalization
{
    private readonly string _defaultCulture;
    private readonly List<string> _languages;
    private readonly IDictionary<string, string> _translations;
    private readonly string _twoLetterLanguage;

    public XmlLocalization(byte[] data)
    {
        _translations = new ConcurrentDictionary<string, string>();
        _languages = new List<string>();

        using (var stream = new MemoryStream(data))
        {
            var document = XDocument.Load(stream);

            _defaultCulture = document.XPathSelectElement(ResourceStrings.GetString(1375900913))
                ?.Attribute(ResourceStrings.GetString(1375900897))?.Value;

            foreach (var language in document.XPathSelectElements(ResourceStrings.GetString(1375900908)))
            {
                Languages().Add(language.Value);
            }

            foreach (var translation in document.XPathSelectElements(ResourceStrings.GetString(1375900983)))
            {
                var key = translation.Attribute(ResourceStrings.GetString(1375900992))?.Value;
                var value = translation.Value;

                // Add through ICollection throws on a duplicate or null key; the key is printed
                // before rethrowing, so one bad entry stops the whole load.
                try
                {
                    ((ICollection<KeyValuePair<string, string>>)Translations()).Add(new KeyValuePair<string, string>(key, value));
                }
                catch (Exception e)
                {
                    Console.WriteLine(ResourceStrings.GetString(1375901002) + key);
                    Console.WriteLine(e);
                    throw;
                }
            }

            if (Languages().Count > 0)
            {
                try
                {
                    // Uses the first listed language; for example, a first entry of "de-DE" yields
                    // "de", while an unknown culture name falls back to the resource-string
                    // default.
                    _twoLetterLanguage = CultureInfo.GetCultureInfo(Languages()[0]).TwoLetterISOLanguageName;
                    return;
                }
                catch (Exception)
                {
                    _twoLetterLanguage = ResourceStrings.GetString(1375901047);
                }
            }

            // Reached when the list is empty or the culture lookup failed; the successful path
            // returns early above.
            _twoLetterLanguage = ResourceStrings.GetString(1375901047);
        }
    }

    public string DefaultCulture()
    {
        return _defaultCulture;
    }

    public List<string> Languages()
    {
        return _languages;
    }

    public IDictionary<string, string> Translations()
    {
        return _translations;
    }

    public string TwoLetterLanguage()
    {
        return _twoLetterLanguage;
    }
}
