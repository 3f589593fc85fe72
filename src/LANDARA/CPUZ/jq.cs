// Stand-in for the program's hidden-string resolver, which is not in the repository: it decodes nothing and
// returns the id itself as invariant text.
using System.Globalization;

internal static class jq
{
    public static string bmv(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
