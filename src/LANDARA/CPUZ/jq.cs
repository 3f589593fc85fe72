using System.Globalization;

/// <summary>
/// Stand-in for the hidden-string resolver: returns the id as invariant text and decodes nothing.
/// </summary>
internal static class jq
{
    public static string bmv(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
