/*
 * One language: its name and the key/value translations read for it.
 */
using System.Collections.Generic;

namespace LANDARA.Translation
{
    public class Language
    {
        public string Name;
        public List<Translation> Translations = new List<Translation>();
    }
}
