using System.Text.RegularExpressions;

namespace LANDARA
{
    /// <summary>
    /// A file-name style pattern: * matches any run of characters, ? one character, the rest literally.
    /// </summary>
    public class Wildcard : Regex
    {
        public Wildcard(string pattern, RegexOptions options)
            : base("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", options)
        {
        }
    }
}
