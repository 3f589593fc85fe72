/*
 * Maps each stability certificate level, Bronze, Silver, Gold and Platinum, to a display name
 * taken from resource strings.
 */
using System;
using GarteVio.Models.StabilityCertificate;

public static class StabilityCertificateExtensions
{
    public static string ToDisplayName(this StabilityCertificateLevel level)
    {
        switch (level)
        {
            case StabilityCertificateLevel.Bronze:
                return ResourceStrings.GetString(1375904995);
            case StabilityCertificateLevel.Silver:
                return ResourceStrings.GetString(1375905030);
            case StabilityCertificateLevel.Gold:
                return ResourceStrings.GetString(1375905065);
            case StabilityCertificateLevel.Platinum:
                return ResourceStrings.GetString(1375905098);
            default:
                // Any other enum value, such as an undefined numeric cast, throws
                // ArgumentOutOfRangeException carrying the level as its actual value.
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString(1375905135), level, null);
        }
    }
}
