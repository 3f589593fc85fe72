// Stand-in for the program's hidden-string resolver, which is not in the repository: it decodes nothing and
// returns the id itself as invariant text.
using System.Globalization;

internal static class ResourceStrings
{
    public static string GetString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    public static string rn(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }

    public static string Get(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
