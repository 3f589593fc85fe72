/*
 * Looks up localized strings by key through a ResourceManager bound to the running assembly. _
 * returns the string for the current UI culture, or null when the key is absent.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace LANDARA
{
    public class Locale
    {
        private List<CultureInfo> _cultures;
        private ResourceManager _resourceManager = new ResourceManager("LocalizationSample.LocalizationSample", Assembly.GetExecutingAssembly());

        public Locale()
        {
            _cultures = new List<CultureInfo>();
        }

        public string _(string t)
        {
            return _resourceManager.GetString(t);
        }
    }
}
