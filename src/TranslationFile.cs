/*
 * Loads a translation XML document from bytes into a description title, a list of language names,
 * a key and value table of resources, and a default two-letter language code. Everything is read
 * once in the constructor, and the getters return the live list and dictionary, so callers that
 * change them change this object's state.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;

public sealed class TranslationFile
{
    private readonly string _description;
    private readonly List<string> _languages;
    private readonly IDictionary<string, string> _xmlDictionary;
    private readonly string _default;

    public TranslationFile(byte[] content)
    {
        _xmlDictionary = new ConcurrentDictionary<string, string>();
        _languages = new List<string>();

        using (var mem = new MemoryStream(content))
        {
            var xmlDoc = XDocument.Load(mem);
            // Null when the description element or its title attribute is missing.
            _description = xmlDoc.XPathSelectElement("//description")?.Attribute("title")?.Value;

            foreach (var xElement in xmlDoc.XPathSelectElements("//languages/language"))
            {
                GetCultures().Add(xElement.Value);
            }

            foreach (var xElement in xmlDoc.XPathSelectElements("//resources/resource"))
            {
                // A resource without a key attribute yields a null key.
                var key = xElement.Attribute("key")?.Value;
                var value = xElement.Value;

                try
                {
                    // Adding through the collection interface throws for a null or repeated key;
                    // the key is written to the console and the exception is rethrown, so
                    // construction fails.
                    GetTranslations().Add(new KeyValuePair<string, string>(key, value));
                }
                catch (System.Exception exception)
                {
                    System.Console.WriteLine("Fail to set key: " + key);
                    System.Console.WriteLine(exception);
                    throw;
                }
            }

            if (GetCultures().Count > 0)
            {
                try
                {
                    // Only the first listed language decides the default, reduced to its
                    // two-letter code, for example "de-DE" to "de"; a name the runtime does not
                    // know falls back to "en", as does an empty list.
                    _default = System.Globalization.CultureInfo.GetCultureInfo(GetCultures()[0]).TwoLetterISOLanguageName;
                }
                catch
                {
                    _default = "en";
                }
            }
            else
            {
                _default = "en";
            }
        }
    }

    public string GetRevision()
    {
        return _description;
    }

    public List<string> GetCultures()
    {
        return _languages;
    }

    public IDictionary<string, string> GetTranslations()
    {
        return _xmlDictionary;
    }

    public string GetLanguage()
    {
        return _default;
    }
}
