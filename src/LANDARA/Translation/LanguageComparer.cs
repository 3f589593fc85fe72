/*
 * Orders Language objects by Name with string.Compare, so language lists can be sorted
 * alphabetically.
 */
using System.Collections;
using System.Collections.Generic;

namespace LANDARA.Translation
{
    public class LanguageComparer : IComparer<Language>
    {
        #region IComparer members

        public int Compare (Language l1, Language l2)
        {
            return string.Compare (l1.Name, l2.Name);
        }

        #endregion

    }
}
