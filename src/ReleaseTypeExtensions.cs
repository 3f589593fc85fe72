/*
 * Maps each release channel to a display label and to a suffix. Any enum value without a case is
 * rejected with ArgumentOutOfRangeException.
 */
using System;
using GarteVio.Data.VersionUpdate;

public static class ReleaseTypeExtensions
{
    public static string ToDisplayName (this LandaraReleaseType type)
    {
        switch (type)
        {
            case LandaraReleaseType.Stable:
                return "Stable";
            case LandaraReleaseType.Alpha:
                return "Alpha";
            case LandaraReleaseType.Beta:
                return "Beta";
            default:
                // A value outside the three cases, such as one cast from an int, throws rather
                // than yielding a blank label.
                throw new ArgumentOutOfRangeException (nameof (type), type, null);
        }
    }
    
    public static string ToSuffix (this LandaraReleaseType type)
    {
        switch (type)
        {
            case LandaraReleaseType.Stable:
                // Stable releases carry no suffix; the Alpha and Beta suffixes start with a
                // hyphen.
                return string.Empty;
            case LandaraReleaseType.Alpha:
                return "-alpha";
            case LandaraReleaseType.Beta:
                return "-beta";
            default:
                throw new ArgumentOutOfRangeException (nameof (type), type, null);
        }
    }
}
