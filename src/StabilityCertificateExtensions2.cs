/*
 * Maps each of the four certificate types to a fixed "#RRGGBB" hex color string, whatever the
 * method's name suggests; any other value, including an undefined cast integer, throws
 * ArgumentOutOfRangeException carrying that value.
 */
using System;
using GarteVio.Models.StabilityCertificate;

public static class StabilityCertificateExtensions2
{
    public static string ToDisplayName(this StabilityCertificateType stabilityCertificateType)
    {
        switch (stabilityCertificateType)
        {
            case StabilityCertificateType.System:
                return "#B71C1C";
            case StabilityCertificateType.Cpu:
                return "#1B5E20";
            case StabilityCertificateType.Gpu:
                return "#0D47A1";
            case StabilityCertificateType.Memory:
                return "#F57F17";
            default:
                throw new ArgumentOutOfRangeException(nameof(stabilityCertificateType), stabilityCertificateType, null);
        }
    }
}
