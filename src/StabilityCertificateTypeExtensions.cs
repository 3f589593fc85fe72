/*
 * Maps each of the four stability certificate types to a localized display string. Any other value
 * throws.
 */
using System;
using GarteVio.Models.StabilityCertificate;

public static class StabilityCertificateTypeExtensions
{
    public static string ToDisplayName(this StabilityCertificateType type)
    {
        switch (type)
        {
            case StabilityCertificateType.System:
                return ResourceStrings.GetString(1375905166);
            case StabilityCertificateType.Cpu:
                return ResourceStrings.GetString(1375905233);
            case StabilityCertificateType.Gpu:
                return ResourceStrings.GetString(1375905265);
            case StabilityCertificateType.Memory:
                return ResourceStrings.GetString(1375906321);
            // An undefined enum value, such as one made by a cast, ends up here and raises
            // ArgumentOutOfRangeException carrying the offending value.
            default:
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString(1375906356), type, null);
        }
    }
}
